/*
 * Provides a WinForms control for editing a multi-field capture job's sampling path and its X and
 * Y field offsets. Assigning a job loads the path and offsets from the application settings and
 * subscribes to the control's Enter event and to the job's PropertyChanged event. Changes to the
 * combo box or either spinner write all three values back to the job. Offset changes also re-run
 * the job's computation once a capture rectangle exists. Changes to the job flow back the other
 * way: a new capture rectangle resets the spinner ranges and size labels, and a virtual image pins
 * both offsets at zero.
 */
namespace Aphelion4.Controls
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Jaltevio;
  using Jaltevio.Math;
  using Jaltevio.System;
  using static Aphelion4.Activities.MultiFieldCapture;

  public class MultiFieldsSamplingView : UserControl
  {
    private Label label1;
    private NumericUpDown m_numUDXOffset;
    private NumericUpDown m_numUDYOffset;
    private Label label2;
    private EnumComboBox m_CBoxSamplingPath;
    /// <summary>
    /// Backing field for MultiFieldJob. While it is null, the event handlers skip every write to a
    /// job.
    /// </summary>
    private Job m_multiFieldJob;
    private Label m_LblImgSize;
    private Label m_LblCaptureRecSize;
    private IContainer components;
    public MultiFieldsSamplingView()
    {
      this.InitializeComponent();
      // InitializeComponent sets Type to null, so the enum type is assigned here, after that call,
      // to fill the list with SamplingPathEnum values.
      m_CBoxSamplingPath.Type = typeof(SamplingPathEnum);
    }

    private void CBoxSamplingPath_SelectedValueChanged(object sender, EventArgs e)
    {
      this.UpdateControls();
    }

    private void NumUDXOffset_ValueChanged(object sender, EventArgs e)
    {
      this.UpdateControls();

      // The computation is only re-initialized once a capture rectangle exists.
      if (this.MultiFieldJob != null && this.MultiFieldJob.CaptureRectangle != null)
      {
        this.MultiFieldJob.InitializeComputation();
      }
    }

    private void NumUDYOffset_ValueChanged(object sender, EventArgs e)
    {
      this.UpdateControls();

      if (this.MultiFieldJob != null && this.MultiFieldJob.CaptureRectangle != null)
      {
        this.MultiFieldJob.InitializeComputation();
      }
    }

    internal Job MultiFieldJob
    {
      get
      {
        return this.m_multiFieldJob;
      }

      set
      {
        // Assigning the same job again does nothing, so its handlers are never subscribed twice.
        if (this.m_multiFieldJob != value)
        {
          if (this.m_multiFieldJob != null)
          {
            this.Enter -= this.MultiFieldsSamplingView_Enter;
            this.m_multiFieldJob.PropertyChanged -= MultiFieldJob_PropertyChanged;
          }

          this.m_multiFieldJob = value;

          // The field is assigned before these controls are set. Their change events therefore
          // push the loaded values to the new job, but only when a value actually differs from the
          // one the control already shows. The values must also lie within the spinners' current
          // Minimum and Maximum, or NumericUpDown throws.
          this.m_CBoxSamplingPath.SelectedValue = Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().ScanningPath;
          this.m_numUDXOffset.Value = (decimal)Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().FieldOffset.X.Value;
          this.m_numUDYOffset.Value = (decimal)Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().FieldOffset.Y.Value;

          if (this.m_multiFieldJob != null)
          {
            // The path loaded from settings is pushed to the job here explicitly.
            this.m_multiFieldJob.SamplingPath = (SamplingPathEnum)this.m_CBoxSamplingPath.SelectedValue;
            this.Enter += this.MultiFieldsSamplingView_Enter;
            this.m_multiFieldJob.PropertyChanged += this.MultiFieldJob_PropertyChanged;
          }
        }
      }
    }

    private void MultiFieldsSamplingView_Enter(object sender, EventArgs e)
    {
      if (this.MultiFieldJob == null)
      {
        return;
      }

      // Entering the view turns on the job's preview and field-position drawing.
      this.MultiFieldJob.PreviewVisible = true;
      this.MultiFieldJob.DrawFieldPos = true;

      if (this.MultiFieldJob != null && this.MultiFieldJob.CaptureRectangle != null)
      {
        this.MultiFieldJob.InitializeComputation();
      }
    }

    private void MultiFieldJob_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(Job.CaptureRectangle):
          this.UpdateOffsetControls();
          break;
        case nameof(Job.IsVirtualImage):
          if (this.MultiFieldJob.IsVirtualImage)
          {
            // Zeroing the spinners raises ValueChanged, which pushes zero offsets to the job
            // before the spinners are disabled.
            m_numUDXOffset.Value = 0;
            m_numUDYOffset.Value = 0;
            m_numUDXOffset.Enabled = false;
            m_numUDYOffset.Enabled = false;
          }
          else
          {
            m_numUDXOffset.Enabled = true;
            m_numUDYOffset.Enabled = true;
          }

          break;
      }
    }

    /// <summary>
    /// The spinner limits depend on how the rectangle is defined. For a polygon, the maximum is the
    /// polygon size in pixels and the minimum is 1 minus FieldOffsetInPixels. For example, with
    /// FieldOffsetInPixels.X of 640 the X offset can fall to -639.
    /// </summary>
    private void UpdateOffsetControls()
    {
      if (this.MultiFieldJob.RectangleDefMethod == DefinitionMethodEnum.dmPolyPt)
      {
        if (this.MultiFieldJob.CaptureRectangle != null)
        {
          m_numUDXOffset.Maximum = (int)this.MultiFieldJob.CapturePolygonSizeInPixels.X.Value;
          m_numUDYOffset.Maximum = (int)this.MultiFieldJob.CapturePolygonSizeInPixels.Y.Value;
          m_numUDXOffset.Minimum = 1 - (int)this.MultiFieldJob.FieldOffsetInPixels.X;
          m_numUDYOffset.Minimum = 1 - (int)this.MultiFieldJob.FieldOffsetInPixels.Y;

          m_LblImgSize.Text = Jaltevio.Library.LocalizedString("Image Size: ") + ((int)this.MultiFieldJob.FieldOffsetInPixels.X).ToString() + "x" + ((int)this.MultiFieldJob.FieldOffsetInPixels.Y).ToString();
          // The capture size adds the polygon size and FieldOffsetInPixels. For example, a
          // 2000x1500 polygon and a 640x480 offset display as "2640x1980".
          m_LblCaptureRecSize.Text = Jaltevio.Library.LocalizedString("Capture Rectangle Size: ") + ((int)this.MultiFieldJob.CapturePolygonSizeInPixels.X.Value + (int)this.MultiFieldJob.FieldOffsetInPixels.X).ToString() + "x" + ((int)this.MultiFieldJob.CapturePolygonSizeInPixels.Y.Value + (int)this.MultiFieldJob.FieldOffsetInPixels.Y).ToString();
        }
        else
        {
          m_numUDXOffset.Maximum = 100;
          m_numUDYOffset.Maximum = 100;
          // With no rectangle yet, both spinners fall back to a fixed range of 0 to 100.
          m_numUDXOffset.Minimum = 00;
          m_numUDYOffset.Minimum = 00;
          m_LblImgSize.Text = Jaltevio.Library.LocalizedString("Image Size: ");
          m_LblCaptureRecSize.Text = Jaltevio.Library.LocalizedString("Capture Rectangle Size: ");
        }
      }
      else
      {
        IMatrixD m = this.MultiFieldJob.StageToImageMatrix;
        // The stage's maximum position is mapped as a homogeneous vector (x, y, 1) through
        // StageToImageMatrix, and the first two results are its X and Y in the image.
        double[] stageToImageArray = MatrixD.Multiply(
          m,
          new double[]
          {
            Stage.MaxPosition.X.Value,
            Stage.MaxPosition.Y.Value,
            1
          });

        // Clamping keeps the maximum at or above 0 and the minimum at or below 0, so zero always
        // stays a legal offset.
        m_numUDXOffset.Maximum = Math.Max(0, (decimal)stageToImageArray[0]);
        m_numUDYOffset.Maximum = Math.Max(0, (decimal)stageToImageArray[1]);
        m_numUDXOffset.Minimum = Math.Min(0, 1 - (int)this.MultiFieldJob.FieldOffsetInPixels.X);
        m_numUDYOffset.Minimum = Math.Min(0, 1 - (int)this.MultiFieldJob.FieldOffsetInPixels.Y);

        m_LblImgSize.Text = Jaltevio.Library.LocalizedString("Image Size: ");
        m_LblCaptureRecSize.Text = Jaltevio.Library.LocalizedString("Capture Rectangle Size: ");

        if (this.MultiFieldJob.CaptureRectangle != null)
        {
          // The label prefixes are set above, and the sizes are appended only when a capture
          // rectangle exists.
          m_LblImgSize.Text = m_LblImgSize.Text + ((int)this.MultiFieldJob.FieldOffsetInPixels.X).ToString() + "x" + ((int)this.MultiFieldJob.FieldOffsetInPixels.Y).ToString();
          m_LblCaptureRecSize.Text = m_LblCaptureRecSize.Text + ((int)this.MultiFieldJob.CapturePolygonSizeInPixels.X.Value + (int)this.MultiFieldJob.FieldOffsetInPixels.X).ToString() + "x" + ((int)this.MultiFieldJob.CapturePolygonSizeInPixels.Y.Value + (int)this.MultiFieldJob.FieldOffsetInPixels.Y).ToString();
        }
      }
    }

    /// <summary>
    /// All three values are written on every change, whichever control raised the change.
    /// </summary>
    private void UpdateControls()
    {
      if (this.m_multiFieldJob != null)
      {
        this.m_multiFieldJob.SamplingPath = (SamplingPathEnum)this.m_CBoxSamplingPath.SelectedValue;
        this.MultiFieldJob.SamplingXOffset = (double)m_numUDXOffset.Value;
        this.MultiFieldJob.SamplingYOffset = (double)m_numUDYOffset.Value;
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer's components are released only on explicit disposal. The base class is
      // disposed in both cases.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiFieldsSamplingView));
      this.label1 = new System.Windows.Forms.Label();
      this.m_numUDXOffset = new System.Windows.Forms.NumericUpDown();
      this.m_numUDYOffset = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.m_CBoxSamplingPath = new Jaltevio.System.EnumComboBox();
      this.m_LblImgSize = new System.Windows.Forms.Label();
      this.m_LblCaptureRecSize = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.m_numUDXOffset)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_numUDYOffset)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // m_numUDXOffset
      // 
      resources.ApplyResources(this.m_numUDXOffset, "m_numUDXOffset");
      this.m_numUDXOffset.Name = "m_numUDXOffset";
      this.m_numUDXOffset.ValueChanged += new System.EventHandler(this.NumUDXOffset_ValueChanged);
      // 
      // m_numUDYOffset
      // 
      resources.ApplyResources(this.m_numUDYOffset, "m_numUDYOffset");
      this.m_numUDYOffset.Name = "m_numUDYOffset";
      this.m_numUDYOffset.ValueChanged += new System.EventHandler(this.NumUDYOffset_ValueChanged);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // m_CBoxSamplingPath
      // 
      resources.ApplyResources(this.m_CBoxSamplingPath, "m_CBoxSamplingPath");
      this.m_CBoxSamplingPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_CBoxSamplingPath.FormattingEnabled = true;
      this.m_CBoxSamplingPath.Name = "m_CBoxSamplingPath";
      this.m_CBoxSamplingPath.Type = null;
      this.m_CBoxSamplingPath.SelectedValueChanged += new System.EventHandler(this.CBoxSamplingPath_SelectedValueChanged);
      // 
      // m_LblImgSize
      // 
      resources.ApplyResources(this.m_LblImgSize, "m_LblImgSize");
      this.m_LblImgSize.Name = "m_LblImgSize";
      // 
      // m_LblCaptureRecSize
      // 
      resources.ApplyResources(this.m_LblCaptureRecSize, "m_LblCaptureRecSize");
      this.m_LblCaptureRecSize.Name = "m_LblCaptureRecSize";
      // 
      // MultiFieldsSamplingView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_LblCaptureRecSize);
      this.Controls.Add(this.m_LblImgSize);
      this.Controls.Add(this.m_CBoxSamplingPath);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.m_numUDYOffset);
      this.Controls.Add(this.m_numUDXOffset);
      this.Controls.Add(this.label1);
      this.Name = "MultiFieldsSamplingView";
      ((System.ComponentModel.ISupportInitialize)(this.m_numUDXOffset)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_numUDYOffset)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
