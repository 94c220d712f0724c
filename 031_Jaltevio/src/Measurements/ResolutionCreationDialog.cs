#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.System;

#endregion

namespace Jaltevio.Measurements
{
  /// <summary>
  /// Dialog around ResolutionCreationView. It is hidden rather than closed, so one instance can be
  /// shown again.
  /// </summary>
  internal class ResolutionCreationDialog : Form
  {
    public ResolutionCreationDialog()
    {
      InitializeComponent();

      // Keeps the Create button enabled only while the view reports IsOK.
      m_resolutionCreationView.PropertyChanged += OnResolutionCreationViewPropertyChanged;
    }

    #region Resolution Creation properties

    public IResolutionCollection Resolutions
    {
      get { return m_resolutionCreationView.Resolutions; }
      set { m_resolutionCreationView.Resolutions = value; }
    }

    public IResolution CurrentResolution
    {
      get { return m_resolutionCreationView.CurrentResolution; }
      set { m_resolutionCreationView.CurrentResolution = value; }
    }

    #endregion

    #region Keyboard

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == Keys.Escape)
      {
        DialogResult = DialogResult.Cancel;
        Hide(); // Instead of this.Close();
      }
      else if (keyData == Keys.Return)
      {
        // Enter creates only when Create is enabled, so it cannot add an empty or duplicate name.
        if (m_buttonCreate.Enabled)
        {
          OnButtonCreateClick(null, null);
        }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    #endregion

    #region Dialog related - Hide instead of close

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

      // Refuses any close while the form is shown. The button and key handlers hide the form
      // first, and after that a close goes through. A modal one closes (Mono asks as soon as its
      // DialogResult is set): closing it only hides it too, and gives its owner back.
      e.Cancel = Visible && !Modal;
    }

    #endregion

    #region Button Event Call Backs

    private void OnButtonCreateClick(object sender, EventArgs e)
    {
      // Create runs before DialogResult is set, so the new resolution is already in Resolutions
      // when the caller sees OK.
      m_resolutionCreationView.Create();
      DialogResult = DialogResult.OK;
      Hide(); // Instead of this.Close();
    }

    private void OnButtonCancelClick(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Hide(); // Instead of this.Close();
    }
    #endregion

    private void OnResolutionCreationViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      m_buttonCreate.Enabled = m_resolutionCreationView.IsOK;
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent()
    {
      /* Recommended procedure
       * 1. Change the position of the controls on the form to what you want
       * 2. Go in the control code and explicitly select the anchors setting (upper right corner in the control).
         I suggest you to put a breakpoint in the borders, on top and in the bottom to have something to start with
       * 3. Fix the layout code, otherwise you may have graphical problem with the text (if its displayed in border and not centered)
       */
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ResolutionCreationDialog));
      this.m_buttonCancel = new global::System.Windows.Forms.Button();
      this.m_buttonCreate = new global::System.Windows.Forms.Button();
      this.m_resolutionCreationView = new ResolutionCreationView();
      this.SuspendLayout();
      // 
      // m_buttonCancel
      // 
      this.m_buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      this.m_buttonCancel.Name = "m_buttonCancel";
      this.m_buttonCancel.UseVisualStyleBackColor = true;
      this.m_buttonCancel.Click += OnButtonCancelClick;
      // 
      // m_buttonCreate
      // 
      this.m_buttonCreate.DialogResult = global::System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.m_buttonCreate, "m_buttonCreate");
      this.m_buttonCreate.Name = "m_buttonCreate";
      this.m_buttonCreate.UseVisualStyleBackColor = true;
      this.m_buttonCreate.Click += OnButtonCreateClick;
      // 
      // ResolutionCreationView
      // 
      resources.ApplyResources(this.m_resolutionCreationView, "m_resolutionCreationView");
      this.m_resolutionCreationView.BackColor = global::System.Drawing.SystemColors.Control;
      this.m_resolutionCreationView.MinimumSize = new global::System.Drawing.Size(225, 0);
      this.m_resolutionCreationView.Name = "m_resolutionCreationView";
      this.m_resolutionCreationView.Resolutions = null;
      // 
      // ResolutionCreationDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_buttonCreate);
      this.Controls.Add(this.m_buttonCancel);
      this.Controls.Add(this.m_resolutionCreationView);
      this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ResolutionCreationDialog";
      this.ShowIcon = false;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region Components and Events
    private ResolutionCreationView m_resolutionCreationView;
    private global::System.Windows.Forms.Button m_buttonCancel;
    private global::System.Windows.Forms.Button m_buttonCreate;
    private global::System.ComponentModel.IContainer components = null;
    #endregion
  }
}
