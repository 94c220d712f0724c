/*
 * Lets the user set up to three chained threshold stages on the image shown by a 3D viewer,
 * preview them as coloured bands in the viewer's palette, and turn them into new images. Each
 * stage pairs a filter-type combo box with a range trackbar. Choosing a type in one stage sets
 * that stage's trackbar mode, offers the types allowed for the next stage and enables its panel.
 * Moving a trackbar narrows the allowed ranges of the later stages and rebuilds the palette, which
 * reaches the viewer only while Activated is true. The three buttons threshold the viewer's image
 * once per stage and add the results to the scriptable application's image collection.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Jaltevio.Images.ThreeD
{
  /// <summary>
  /// UserControl to modify the view in e.g. an Image3DDialog.
  /// </summary>
  public class ThresholdView : UserControl
  {
    #region Construction and Destruction

    /// <summary>
    /// Button visibility comes from the static ShowButtons mask as it is at construction time;
    /// later changes to the mask leave existing controls unchanged. The starting palette is a
    /// 256-entry grey ramp, with entry i set to opaque (i, i, i).
    /// </summary>
    public ThresholdView()
    {
      InitializeComponent();

      m_buttonCreateBinaryImages.Visible = (ShowButtons & (int)ShownButtonEnum.CreateBinaryImages) != 0;
      m_buttonCreateLabelImage.Visible = (ShowButtons & (int)ShownButtonEnum.CreateLabelImage) != 0;
      m_buttonMergeCreateBinaryImage.Visible = (ShowButtons & (int)ShownButtonEnum.MergeCreateBinaryImage) != 0;

      m_palette = new Jaltevio.Drawing.Palette(256);
      Jaltevio.System.ExtendedPropertiesHelper.Name[m_palette] = new Jaltevio.System.LIString("ThresholdView.InternalPalette.Threshold");
      for (int i = 0; i < 256; ++i)
      {
        m_palette[i] = global::System.Drawing.Color.FromArgb(255, i, i, i);
      }
    }

    /// <summary>
    /// With a null viewer the bounds keep their 0..255 field default. The combo items, handler
    /// wiring and default ranges below are set up in either case.
    /// </summary>
    public ThresholdView(Jaltevio.Images.ThreeD.IViewer viewer) : this()
    {
      if (viewer != null)
      {
        m_viewer.Target = viewer;

        // The image view is read from an extended property of the viewer. It is null if that
        // property is missing or is not a WeakReference, and then the ImageView property returns
        // null, so the minimize-refresh checkbox has no effect.
        m_imageView = Jaltevio.System.ExtendedPropertiesHelper.Value[viewer, new Jaltevio.System.LIString("Property.Internal.Viewer.ImageView")] as WeakReference;


        // Only the first interval of the estimated range is used for the bounds.
        if (Viewer.Data is Jaltevio.Images.IImage)
        {
          Jaltevio.Images.RangeEstimator re = new Jaltevio.Images.DataTypeRangeEstimator();
          Jaltevio.Math.IIntervalD bounds = re.GetRange(Viewer.Data as Jaltevio.Images.IImage);
          m_bounds.Minimum = (bounds as Jaltevio.Math.IntervalD)[0].Minimum;
          m_bounds.Maximum = (bounds as Jaltevio.Math.IntervalD)[0].Maximum;

          Jaltevio.Images.IImage im = Viewer.Data as Jaltevio.Images.IImage;
          // Every numeric type except double and float counts as integer. For integer data the
          // stage-chaining offsets below are 1 instead of 0, so adjacent stages cannot share a
          // boundary value.
          bool isInteger = (im.Format.NumericType != Jaltevio.System.NumericTypeEnum.ntDouble
                            && (im.Format.NumericType != Jaltevio.System.NumericTypeEnum.ntFloat)) ? true : false;

          m_rangeTrackbarTh1.RangeTrackbar.IsInteger = isInteger;
          m_rangeTrackbarTh2.RangeTrackbar.IsInteger = isInteger;
          m_rangeTrackbarTh3.RangeTrackbar.IsInteger = isInteger;

          // to prevent differences in default values due to rounding errors
          if (!isInteger)
          {
            // For floating data the exact value range replaces the type-based one and is widened
            // by 0.001 on each side. For example, data spanning 0.2..0.8 gives bounds of
            // 0.199..0.801.
            re = new Jaltevio.Images.ExactRangeEstimator();
            bounds = re.GetRange(Viewer.Data as Jaltevio.Images.IImage);
            m_bounds.Minimum = (bounds as Jaltevio.Math.IntervalD)[0].Minimum - 0.001;
            m_bounds.Maximum = (bounds as Jaltevio.Math.IntervalD)[0].Maximum + 0.001;
          }
        }
      }


      // Default thresholds are the middle fifth of the bounds: centre ± span/10. With the 0..255
      // default, the centre is 127.5 and the offset is 25.5, giving 102..153.
      double defaultMin = (m_bounds.Maximum + m_bounds.Minimum) / 2 - (m_bounds.Maximum - m_bounds.Minimum) / 10;
      double defaultMax = (m_bounds.Maximum + m_bounds.Minimum) / 2 + (m_bounds.Maximum - m_bounds.Minimum) / 10;

      // Item names are the string constants, which the selection handlers compare against
      // SelectedItem.Name. Only stage 1 gets a fixed item list here; stages 2 and 3 are filled by
      // the handlers of the stage before them.
      m_gcb1.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_LowPass_49x16, "", LOW_PASS));
      m_gcb1.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_BandPass_49x16, "", BAND_PASS));
      m_gcb1.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_BandStop_49x16, "", BAND_STOP));
      m_gcb1.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_HighPass_49x16, "", HIGH_PASS));
      m_gcb1.MaxVisibleItems = 4;
      m_gcb1.SelectionChanged += new EventHandler(OnGcb1_SelectionChanged);

      m_gcb2.SelectionChanged += new EventHandler(OnGcb2_SelectionChanged);
      m_gcb3.SelectionChanged += new EventHandler(OnGcb3_SelectionChanged);

      // Stages 2 and 3 stay disabled, and all trackbars stay hidden, until a stage-1 type is
      // chosen.
      m_panelThreshold2.Enabled = m_panelThreshold3.Enabled = false;
      m_rangeTrackbarTh1.Visible = m_rangeTrackbarTh2.Visible = m_rangeTrackbarTh3.Visible = false;

      // The trackbar limits are the bounds clamped into ±7.922815459144809e+28.
      m_rangeTrackbarTh1.Minimum = m_rangeTrackbarTh2.Minimum = m_rangeTrackbarTh3.Minimum = global::System.Math.Max(-7.922815459144809e+28, m_bounds.Minimum);
      m_rangeTrackbarTh1.Maximum = m_rangeTrackbarTh2.Maximum = m_rangeTrackbarTh3.Maximum = global::System.Math.Min(7.922815459144809e+28, m_bounds.Maximum);

      m_rangeTrackbarTh1.RangeTrackbar.BeginScroll += new EventHandler(OnRangeTrackbarBeginScroll);
      m_rangeTrackbarTh1.RangeTrackbar.EndScroll += new EventHandler(OnRangeTrackbarEndScroll);

      m_rangeTrackbarTh2.RangeTrackbar.BeginScroll += new EventHandler(OnRangeTrackbarBeginScroll);
      m_rangeTrackbarTh2.RangeTrackbar.EndScroll += new EventHandler(OnRangeTrackbarEndScroll);

      m_rangeTrackbarTh3.RangeTrackbar.BeginScroll += new EventHandler(OnRangeTrackbarBeginScroll);
      m_rangeTrackbarTh3.RangeTrackbar.EndScroll += new EventHandler(OnRangeTrackbarEndScroll);

      (m_rangeTrackbarTh1.Value as Jaltevio.Math.RangeD).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnRangeTrackBar1_PropertyChanged);
      (m_rangeTrackbarTh2.Value as Jaltevio.Math.RangeD).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnRangeTrackBar2_PropertyChanged);
      (m_rangeTrackbarTh3.Value as Jaltevio.Math.RangeD).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnRangeTrackBar3_PropertyChanged);

      // The PropertyChanged handlers are already attached, so these assignments raise them. Stage
      // 1 has no selection yet, so handlers 1 and 2 return at once. Handler 3 runs UpdatePalette,
      // which does not reach the viewer because the view is not yet activated.
      m_rangeTrackbarTh1.Value.Minimum = m_rangeTrackbarTh2.Value.Minimum = m_rangeTrackbarTh3.Value.Minimum = defaultMin;
      m_rangeTrackbarTh1.Value.Maximum = m_rangeTrackbarTh2.Value.Maximum = m_rangeTrackbarTh3.Value.Maximum = defaultMax;
    }

    #endregion


    #region public properties

    public bool Activated
    {
      get
      {
        return m_activated;
      }
      set
      {
        // Returning on an unchanged value keeps a second activation from saving this control's own
        // palette as the palette to restore.
        if (m_activated == value) return;

        if (value)
        {
          // The viewer's current palette is saved so it can be restored on deactivation and so its
          // alpha channel can be kept.
          if (Viewer is ISliceViewer) m_previousPalette = (Viewer as ISliceViewer).Palette;
          if (Viewer is IVolumeViewer) m_previousPalette = (Viewer as IVolumeViewer).Palette;

          Jaltevio.Drawing.IPalette p = new Jaltevio.Drawing.Palette(256);
          for (int i = 0; i < 256; ++i)
          {
            // A fresh palette takes the RGB values of the current threshold palette and the alpha
            // of the saved viewer palette, or 255 when there is none.
            p[i] = global::System.Drawing.Color.FromArgb((m_previousPalette == null ? 255 : m_previousPalette[i].A), m_palette[i]);
          }
          m_palette = p;
          Jaltevio.System.ExtendedPropertiesHelper.Name[m_palette] = new Jaltevio.System.LIString("ThresholdView.InternalPalette.Threshold");

          if (Viewer is ISliceViewer) (Viewer as ISliceViewer).Palette = m_palette;
          if (Viewer is IVolumeViewer) (Viewer as IVolumeViewer).Palette = m_palette;
        }
        // Deactivation hands back the saved palette, which may be null if the viewer had none.
        if (!value)
        {
          if (Viewer is ISliceViewer) (Viewer as ISliceViewer).Palette = m_previousPalette;
          if (Viewer is IVolumeViewer) (Viewer as IVolumeViewer).Palette = m_previousPalette;
        }

        m_activated = value;
      }
    }


    /// <summary>Bit mask of the buttons to show</summary>
    public static int ShowButtons
    {
      get
      {
        return m_showButtons;
      }
      set
      {
        m_showButtons = value;
      }
    }

    #endregion

    #region non-public properties

    /// <summary>
    /// Null when no image-view reference was found, when its target has been collected, or when the
    /// target is not an ImageView.
    /// </summary>
    private Jaltevio.Images.ThreeD.ImageView ImageView
    {
      get
      {
        return m_imageView == null ? null : (m_imageView.Target as Jaltevio.Images.ThreeD.ImageView);
      }
    }

    /// <summary>
    /// Null once the weakly held viewer has been collected or when no viewer was given.
    /// </summary>
    private Jaltevio.Images.ThreeD.IViewer Viewer
    {
      get
      {
        return m_viewer.Target as Jaltevio.Images.ThreeD.IViewer;
      }
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// Changing the stage-1 type clears the choices for stages 2 and 3 and disables stage 3. A new
    /// stage-2 choice is needed before stage 3 is offered again.
    /// </summary>
    private void OnGcb1_SelectionChanged(object sender, EventArgs e)
    {
      SuspendLayout();

      m_panelThreshold2.Enabled = true;
      m_panelThreshold3.Enabled = false;
      m_gcb2.Items.Clear();
      m_gcb3.Items.Clear();

      m_rangeTrackbarTh1.Visible = true;
      m_rangeTrackbarTh1.InvertRangeDisplay = false;
      switch (m_gcb1.SelectedItem.Name)
      {
        // In low pass, the trackbar's minimum end is fixed. Stage 2 may be a band pass or a high
        // pass above it.
        case LOW_PASS:
          m_rangeTrackbarTh1.FixedMinimum = true;
          m_rangeTrackbarTh1.FixedMaximum = false;
          m_gcb2.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_BandPass_49x16, "", BAND_PASS));
          m_gcb2.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_HighPass_49x16, "", HIGH_PASS));
          break;

        case BAND_PASS:
          m_rangeTrackbarTh1.FixedMinimum = false;
          m_rangeTrackbarTh1.FixedMaximum = false;
          m_gcb2.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_BandPass_49x16, "", BAND_PASS));
          m_gcb2.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_HighPass_49x16, "", HIGH_PASS));
          break;

        // Band stop keeps the values outside the selected range, so the range is drawn inverted.
        // Stage 2 can then only be a band pass lying inside the gap.
        case BAND_STOP:
          m_rangeTrackbarTh1.FixedMinimum = false;
          m_rangeTrackbarTh1.FixedMaximum = false;
          m_rangeTrackbarTh1.InvertRangeDisplay = true;
          m_gcb2.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_BandPass_49x16, "", BAND_PASS));
          break;

        // High pass runs to the top of the range, which leaves nothing above it for another stage,
        // so stage 2 is disabled and its selection is cleared.
        case HIGH_PASS:
          m_rangeTrackbarTh1.FixedMinimum = false;
          m_rangeTrackbarTh1.FixedMaximum = true;
          m_gcb2.SelectedIndex = -1;
          m_panelThreshold2.Enabled = false;
          break;
      }

      ResumeLayout();
    }

    private void OnGcb2_SelectionChanged(object sender, EventArgs e)
    {
      SuspendLayout();

      m_gcb3.Items.Clear();
      m_panelThreshold3.Enabled = false;

      // A null selection, for example after stage 1 clears the items, hides the stage-2 trackbar.
      if (m_gcb2.SelectedItem != null)
      {
        m_rangeTrackbarTh2.Visible = true;
        m_rangeTrackbarTh2.InvertRangeDisplay = false;

        if (m_gcb1.SelectedItem.Name != BAND_STOP)
        {
          // The stage-2 range must start above stage 1's upper value. For integer data with stage
          // 1 at 100..150, stage 2 is constrained to 151..255.
          m_rangeTrackbarTh2.ConstrainedMinimum = m_rangeTrackbarTh1.Value.Maximum + (m_rangeTrackbarTh2.RangeTrackbar.IsInteger ? 1 : 0);
          m_rangeTrackbarTh2.ConstrainedMaximum = m_rangeTrackbarTh2.Maximum;
        }
        else
        {
          // After a band stop, stage 2 must fit inside stage 1's gap. With stage 1 at 100..150 on
          // integer data, stage 2 is constrained to 101..149.
          m_rangeTrackbarTh2.ConstrainedMinimum = m_rangeTrackbarTh1.Value.Minimum + (m_rangeTrackbarTh2.RangeTrackbar.IsInteger ? 1 : 0);
          m_rangeTrackbarTh2.ConstrainedMaximum = m_rangeTrackbarTh1.Value.Maximum - (m_rangeTrackbarTh2.RangeTrackbar.IsInteger ? 1 : 0);
        }

        switch (m_gcb2.SelectedItem.Name)
        {
          case BAND_PASS:
            m_rangeTrackbarTh2.FixedMinimum = false;
            m_rangeTrackbarTh2.FixedMaximum = false;
            m_panelThreshold3.Enabled = true;
            m_gcb3.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_BandPass_49x16, "", BAND_PASS));
            // Inside a band-stop gap, a high pass would run past stage 1's upper value, so only a
            // band pass is offered for stage 3.
            if (m_gcb1.SelectedItem.Name != BAND_STOP)
            {
              m_gcb3.Items.Add(new Jaltevio.System.GraphicComboBoxItem(Jaltevio.Properties.Resources.Filter_HighPass_49x16, "", HIGH_PASS));
            }
            // Defaults are recomputed from the new constraints so the range starts inside the
            // allowed interval.
            SetDefaultConstrainedMinMax(m_rangeTrackbarTh2);
            break;

          case HIGH_PASS:
            m_rangeTrackbarTh2.FixedMinimum = false;
            m_rangeTrackbarTh2.FixedMaximum = true;
            SetDefaultConstrainedMin(m_rangeTrackbarTh2);
            break;
        }
      }
      else
      {
        m_rangeTrackbarTh2.Visible = false;
      }

      ResumeLayout();
    }


    private void OnGcb3_SelectionChanged(object sender, EventArgs e)
    {
      SuspendLayout();

      if (m_gcb3.SelectedItem != null)
      {
        m_rangeTrackbarTh3.Visible = true;
        m_rangeTrackbarTh3.InvertRangeDisplay = false;
        // Stage 3 starts above stage 2's upper value. Its upper limit is the trackbar maximum, or
        // just below stage 1's upper value when stage 1 is a band stop, so that it stays inside
        // the gap.
        m_rangeTrackbarTh3.ConstrainedMinimum = m_rangeTrackbarTh2.Value.Maximum + (m_rangeTrackbarTh3.RangeTrackbar.IsInteger ? 1 : 0);
        m_rangeTrackbarTh3.ConstrainedMaximum = m_gcb1.SelectedItem.Name != BAND_STOP ? m_rangeTrackbarTh3.Maximum : m_rangeTrackbarTh1.Value.Maximum - (m_rangeTrackbarTh3.RangeTrackbar.IsInteger ? 1 : 0);

        switch (m_gcb3.SelectedItem.Name)
        {
          case BAND_PASS:
            m_rangeTrackbarTh3.FixedMinimum = false;
            m_rangeTrackbarTh3.FixedMaximum = false;
            SetDefaultConstrainedMinMax(m_rangeTrackbarTh3);
            break;

          case HIGH_PASS:
            m_rangeTrackbarTh3.FixedMinimum = false;
            m_rangeTrackbarTh3.FixedMaximum = true;
            SetDefaultConstrainedMin(m_rangeTrackbarTh3);
            break;
        }
      }
      else
      {
        m_rangeTrackbarTh3.Visible = false;
      }

      ResumeLayout();
    }

    private void OnRangeTrackbarBeginScroll(object sender, EventArgs e)
    {
      Jaltevio.Images.ThreeD.ImageView iv = ImageView;

      // While the user drags a trackbar with minimize-refresh checked, image-view updates are
      // suspended. During that time UpdatePalette rebuilds the palette but does not install it.
      if (m_checkBoxMinimizeRefresh.Checked && iv != null) iv.SuspendUpdate = true;
    }

    private void OnRangeTrackbarEndScroll(object sender, EventArgs e)
    {
      Jaltevio.Images.ThreeD.ImageView iv = ImageView;

      if (m_checkBoxMinimizeRefresh.Checked && iv != null)
      {
        // After updates resume, the palette built during the drag is installed so the view shows
        // the final thresholds.
        iv.SuspendUpdate = false;
        if (m_activated)
        {
          if (Viewer is ISliceViewer) (Viewer as ISliceViewer).Palette = m_palette;
          if (Viewer is IVolumeViewer) (Viewer as IVolumeViewer).Palette = m_palette;
        }
      }
    }

    private void OnRangeTrackBar1_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
      // Value changes made before any stage-1 type is chosen have no chain to update and do not
      // reach the palette.
      if (m_gcb1.SelectedItem == null) return;

      if (m_gcb1.SelectedItem.Name != BAND_STOP)
      {
        // These constraints repeat the rules in OnGcb2_SelectionChanged, so the later stages
        // follow stage 1 while it is dragged.
        m_rangeTrackbarTh2.ConstrainedMinimum = m_rangeTrackbarTh1.Value.Maximum + (m_rangeTrackbarTh2.RangeTrackbar.IsInteger ? 1 : 0);
        m_rangeTrackbarTh2.ConstrainedMaximum = m_rangeTrackbarTh2.Maximum;
      }
      else
      {
        m_rangeTrackbarTh2.ConstrainedMinimum = m_rangeTrackbarTh1.Value.Minimum + (m_rangeTrackbarTh2.RangeTrackbar.IsInteger ? 1 : 0);
        m_rangeTrackbarTh2.ConstrainedMaximum = m_rangeTrackbarTh1.Value.Maximum - (m_rangeTrackbarTh2.RangeTrackbar.IsInteger ? 1 : 0);
        // In band-stop mode, stage 3's upper limit also follows stage 1's upper value, keeping
        // stage 3 inside the gap.
        m_rangeTrackbarTh3.ConstrainedMaximum = m_rangeTrackbarTh1.Value.Maximum - (m_rangeTrackbarTh3.RangeTrackbar.IsInteger ? 1 : 0);
      }

      UpdatePalette();
    }

    private void OnRangeTrackBar2_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
      if (m_gcb2.SelectedItem == null) return;

      // Stage 3 must start above stage 2's upper value, with an offset of 1 for integer data.
      m_rangeTrackbarTh3.ConstrainedMinimum = m_rangeTrackbarTh2.Value.Maximum + (m_rangeTrackbarTh3.RangeTrackbar.IsInteger ? 1 : 0);

      UpdatePalette();
    }

    private void OnRangeTrackBar3_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
      UpdatePalette();
    }

    private void OnButtonCreateBinaryImages_Click(object sender, EventArgs e)
    {
      if (m_gcb1.SelectedItem == null) return;
      // Each stage that yields no image, because it is unselected, disabled or has no input, is
      // skipped.
      if (Jaltevio.Library.ScriptableApplication != null && Viewer?.Data is Jaltevio.Images.IImage)
      {
        Jaltevio.Images.Image temp;
        for (int i = 0; i < 3; ++i)
        {
          temp = GetBinaryImage(i);
          if (temp != null) Jaltevio.Library.ScriptableApplication.Images.Add(temp);
        }
      }
    }

    private void OnButtonCreateLabelImage_Click(object sender, EventArgs e)
    {
      if (m_gcb1.SelectedItem == null) return;
      if (Jaltevio.Library.ScriptableApplication != null && Viewer?.Data is Jaltevio.Images.IImage)
      {
        Jaltevio.Images.Image[] images = new Jaltevio.Images.Image[3];
        images[0] = GetBinaryImage(0);
        images[1] = GetBinaryImage(1);
        images[2] = GetBinaryImage(2);

        for (int i = 0; i < 3; i++)
        {
          if (images[i] != null)
          {
            images[i].SetCategory(PredefinedImageCategoryEnum.picBinary);
            // Each stage's binary image is scaled by its stage number, 1 to 3. When the stages do
            // not overlap, the sum below marks each pixel with the number of the stage that
            // selected it.
            Jaltevio.Images.Arithmetic.Functions.Multiply(images[i], i + 1, images[i]);
          }
        }

        // The results are summed into the first non-null image. For [null, A, B], the first pass
        // moves A into slot 0 and the second adds B to it. If all three are null, nothing is added
        // to the application.
        for (int i = 0; i < 2; i++)
        {
          if (images[0] == null)
          {
            images[0] = images[i + 1];
          }
          else
          {
            if (images[i + 1] != null) Jaltevio.Images.Arithmetic.Functions.Add(images[0], images[i + 1], images[0]);
          }
        }

        if (images[0] != null)
        {
          images[0].SetCategory(PredefinedImageCategoryEnum.picLabel);
          Jaltevio.Library.ScriptableApplication.Images.Add(images[0]);
        }
      }
    }

    private void OnButtonMergeCreateBinaryImage_Click(object sender, EventArgs e)
    {
      if (m_gcb1.SelectedItem == null) return;
      if (Jaltevio.Library.ScriptableApplication != null && Viewer?.Data is Jaltevio.Images.IImage)
      {
        Jaltevio.Images.Image[] images = new Jaltevio.Images.Image[3];
        images[0] = GetBinaryImage(0);
        images[1] = GetBinaryImage(1);
        images[2] = GetBinaryImage(2);

        // Same gathering as for the label image, but combined with a logical OR into one binary
        // image. A pixel is set if any stage selected it.
        for (int i = 0; i < 2; i++)
        {
          if (images[0] == null)
          {
            images[0] = images[i + 1];
          }
          else
          {
            if (images[i + 1] != null) Jaltevio.Images.Logic.Functions.Or(images[0], images[i + 1], images[0]);
          }
        }

        if (images[0] != null) Jaltevio.Library.ScriptableApplication.Images.Add(images[0]);
      }
    }
    #endregion

    #region public methods
    /// <summary>
    /// Returns null for missing input, an unselected stage, or a disabled trackbar. A trackbar
    /// inside a disabled panel reports itself as disabled, so stages that are not enabled produce
    /// no image.
    /// </summary>
    private Jaltevio.Images.Image GetBinaryImage(Jaltevio.Images.IImage inImage, Jaltevio.System.GraphicComboBox gcb, Jaltevio.System.RangeTrackbarExWithNumericText rt)
    {
      if (inImage == null) return null;
      if (gcb.SelectedItem == null) return null;
      if (!rt.Enabled) return null;
      
      // Every type except band stop keeps pixels inside the chosen range, using the threshold
      // interval from Value.Minimum to Value.Maximum.
      if (gcb.SelectedItem.Name != BAND_STOP)
      {
        Jaltevio.Images.Image outImage = new Jaltevio.Images.Image();
        Jaltevio.Images.Segmentation.Functions.Threshold(inImage, outImage, new Jaltevio.Math.IntervalD(rt.Value.Minimum, rt.Value.Maximum));
        return outImage;
      }
      else
      {
        Jaltevio.Images.Image outImage1 = new Jaltevio.Images.Image();
        Jaltevio.Images.Image outImage2 = new Jaltevio.Images.Image();
        // Band stop keeps the two outer parts of the trackbar's full range, from Minimum to
        // Value.Minimum and from Value.Maximum to Maximum, and ORs them together.
        Jaltevio.Images.Segmentation.Functions.Threshold(inImage, outImage1, new Jaltevio.Math.IntervalD(rt.Minimum, rt.Value.Minimum));
        Jaltevio.Images.Segmentation.Functions.Threshold(inImage, outImage2, new Jaltevio.Math.IntervalD(rt.Value.Maximum, rt.Maximum));
        Jaltevio.Images.Logic.Functions.Or(outImage1, outImage2, outImage1);
        return outImage1;
      }
    }

    /// <summary>
    /// Index 0 to 2 selects stage 1 to 3. Any other index, or a collected viewer, gives null.
    /// </summary>
    public Jaltevio.Images.Image GetBinaryImage(int index)
    {
      if (Viewer == null) return null;
      Jaltevio.Images.IImage inImage = Viewer.Data as Jaltevio.Images.IImage;
      switch (index)
      {
        case 0:
          return GetBinaryImage(inImage, m_gcb1, m_rangeTrackbarTh1);
        case 1:
          return GetBinaryImage(inImage, m_gcb2, m_rangeTrackbarTh2);
        case 2:
          return GetBinaryImage(inImage, m_gcb3, m_rangeTrackbarTh3);
      }
      return null;
    }
    #endregion

    #region auxiliary methods

    private void SetDefaultConstrainedMinMax(Jaltevio.System.RangeTrackbarExWithNumericText rt)
    {
      // Sets the range to the centre of the constrained interval ± one tenth of its width. For
      // 151..255, the centre is 203 and the offset 10.4, giving 192.6..213.4.
      double defaultMin = (rt.ConstrainedMinimum + rt.ConstrainedMaximum) / 2;
      double defaultMax = (rt.ConstrainedMaximum - rt.ConstrainedMinimum) / 10;
      rt.Value.Minimum = defaultMin - defaultMax;
      rt.Value.Maximum = defaultMin + defaultMax;
    }

    private void SetDefaultConstrainedMin(Jaltevio.System.RangeTrackbarExWithNumericText rt)
    {
      // High-pass stages only set the lower end, here the centre of the constrained interval. For
      // 151..255 that is 203.
      rt.Value.Minimum = (rt.ConstrainedMinimum + rt.ConstrainedMaximum) / 2;
    }


    private void UpdatePalette()
    {
      // A collected viewer has no data to map and no palette to show.
      if (Viewer == null) return;
      // A new palette object is built on each update rather than changing the one the viewer may
      // hold. It starts as a grey ramp that keeps the saved viewer palette's alpha per entry.
      m_palette = new Jaltevio.Drawing.Palette(256);
      Jaltevio.System.ExtendedPropertiesHelper.Name[m_palette] = new Jaltevio.System.LIString("ThresholdView.InternalPalette.Threshold");
      for (int i = 0; i < 256; ++i)
      {
        m_palette[i] = global::System.Drawing.Color.FromArgb((m_previousPalette == null ? 255 : m_previousPalette[i].A), i, i, i);
      }
      if (m_gcb1.SelectedItem != null && m_rangeTrackbarTh1.Enabled)
      {
        if (m_gcb1.SelectedItem.Name != BAND_STOP)
        {
          Jaltevio.Math.IRangeD pr1 = ImageValuesToPaletteValues(m_rangeTrackbarTh1.Value.Minimum, m_rangeTrackbarTh1.Value.Maximum, Viewer.Data as Jaltevio.Images.IImage);
          // Stage 1 is tinted red, matching its red trackbar cursor. The image values are first
          // converted to palette indices.
          SetColor(true, false, false, (int)pr1.Minimum, (int)pr1.Maximum);
        }
        else
        {
          // For band stop, the two outer parts of the range are tinted, matching what
          // GetBinaryImage keeps.
          Jaltevio.Math.IRangeD pr1 = ImageValuesToPaletteValues(m_rangeTrackbarTh1.Minimum, m_rangeTrackbarTh1.Value.Minimum, Viewer.Data as Jaltevio.Images.IImage);
          SetColor(true, false, false, (int)pr1.Minimum, (int)pr1.Maximum);
          pr1 = ImageValuesToPaletteValues(m_rangeTrackbarTh1.Value.Maximum, m_rangeTrackbarTh1.Maximum, Viewer.Data as Jaltevio.Images.IImage);
          SetColor(true, false, false, (int)pr1.Minimum, (int)pr1.Maximum);
        }
      }
      if (m_gcb2.SelectedItem != null && m_rangeTrackbarTh2.Enabled)
      {
        Jaltevio.Math.IRangeD pr2 = ImageValuesToPaletteValues(m_rangeTrackbarTh2.Value.Minimum, m_rangeTrackbarTh2.Value.Maximum, Viewer.Data as Jaltevio.Images.IImage);
        // Stage 2 is tinted green and stage 3 blue, each matching its trackbar cursor colour.
        SetColor(false, true, false, (int)pr2.Minimum, (int)pr2.Maximum);
      }
      if (m_gcb3.SelectedItem != null && m_rangeTrackbarTh3.Enabled)
      {
        Jaltevio.Math.IRangeD pr3 = ImageValuesToPaletteValues(m_rangeTrackbarTh3.Value.Minimum, m_rangeTrackbarTh3.Value.Maximum, Viewer.Data as Jaltevio.Images.IImage);
        SetColor(false, false, true, (int)pr3.Minimum, (int)pr3.Maximum);
      }

      ImageView imageView = ImageView;
      // While the image view is suspended, the palette is only stored. OnRangeTrackbarEndScroll
      // installs it later.
      if (imageView != null && imageView.SuspendUpdate) return;
      if (m_activated)
      {
        if (Viewer is ISliceViewer) (Viewer as ISliceViewer).Palette = m_palette;
        if (Viewer is IVolumeViewer) (Viewer as IVolumeViewer).Palette = m_palette;
      }
    }

    /// <summary>
    /// Converts an image-value range to palette indices using the same mapping the viewer uses.
    /// With no image, the values come back unchanged.
    /// </summary>
    private Jaltevio.Math.IRangeD ImageValuesToPaletteValues(double min, double max, Jaltevio.Images.IImage image)
    {
      if (image == null) return new Jaltevio.Math.RangeD(min, max);
      // A two-pixel image with the data's numeric type holds the two values, so they go through
      // the map exactly as real pixels of that type would.
      Jaltevio.Images.IImage im = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(2, 1, Jaltevio.Geometry.AxisEnum.XY));
      im.Format.NumericType = image.Format.NumericType;
      // The runtime type of a pixel value is what the values must be converted to before being
      // stored.
      global::System.Type type = im[new Jaltevio.Geometry.Coordinates(0, 0, Jaltevio.Geometry.AxisEnum.XY)].GetType();
      Jaltevio.Math.IRangeD r = Jaltevio.System.Helper.NumericTypeRange(im.Format.NumericType);
      // The values are clamped to the numeric type's range first, so the conversion cannot
      // overflow. For example, -5 on an unsigned 8-bit type becomes 0.
      if (min < r.Minimum)
        im[new Jaltevio.Geometry.Coordinates(0, 0, Jaltevio.Geometry.AxisEnum.XY)] = global::System.Convert.ChangeType(r.Minimum, type);
      else
        im[new Jaltevio.Geometry.Coordinates(0, 0, Jaltevio.Geometry.AxisEnum.XY)] = global::System.Convert.ChangeType(min, type);

      if (max > r.Maximum)
        im[new Jaltevio.Geometry.Coordinates(1, 0, Jaltevio.Geometry.AxisEnum.XY)] = global::System.Convert.ChangeType(r.Maximum, type);
      else
        im[new Jaltevio.Geometry.Coordinates(1, 0, Jaltevio.Geometry.AxisEnum.XY)] = global::System.Convert.ChangeType(max, type);

      // This sets the input range on the viewer's own map, or on the shared default map. It
      // changes that map's state for other users too.
      ImageToScreenMap().InputRange = new Jaltevio.Math.IntervalD(m_bounds.Minimum, m_bounds.Maximum);

      Jaltevio.Images.IImage outIm = ImageToScreenMap().Map(im);
      // The mapped pixels are read back as unsigned values and become the low and high palette
      // indices.
      uint a = global::System.Convert.ToUInt32(outIm[new Jaltevio.Geometry.Coordinates(0, 0, Jaltevio.Geometry.AxisEnum.XY)]);
      uint b = global::System.Convert.ToUInt32(outIm[new Jaltevio.Geometry.Coordinates(1, 0, Jaltevio.Geometry.AxisEnum.XY)]);
      return new Jaltevio.Math.RangeD(a, b);
    }


    /// <summary>
    /// Gets the ImageToScreenMap of the viewer or, if that one is not set, the default ImageToScreenMap
    /// </summary>
    private Jaltevio.Images.IImageToScreenMap ImageToScreenMap()
    {
      // A map set on the viewer takes priority. The static default is shared by all instances.
      if (Viewer is ISliceViewer && (Viewer as ISliceViewer).ImageToScreenMap != null) return (Viewer as ISliceViewer).ImageToScreenMap;
      if (Viewer is IVolumeViewer && (Viewer as IVolumeViewer).ImageToScreenMap != null) return (Viewer as IVolumeViewer).ImageToScreenMap;
      return m_defaultImageToScreenMap;
    }

    private void SetColor(bool r, bool g, bool b, int min, int max)
    {
      if (m_palette == null) return;
      // The bounds are inclusive, and min and max are used directly as palette indices.
      for (int i = min; i < max + 1; ++i)
      {
        // The chosen channels are raised by 128 and the others lowered by 128, clamped to 0..255.
        // Entry 200 on the red stage becomes (255, 72, 72), and entry 50 becomes (178, 0, 0).
        int higher = global::System.Math.Min(i + 128, 255);
        int lower = global::System.Math.Max(i - 128, 0);
        m_palette[i] = global::System.Drawing.Color.FromArgb((m_previousPalette == null ? 255 : m_previousPalette[i].A), r ? higher : lower, g ? higher : lower, b ? higher : lower);
      }
    }

    #endregion

    #region Implementation

    // Clean up any resources being used.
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

    /// <summary>
    /// Designer layout. The trackbar cursor colours for stages 1 to 3 (red, green, blue) match the
    /// palette tints. The button Click handlers are wired here, while the combo-box and trackbar
    /// handlers are wired in the viewer constructor.
    /// </summary>
    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ThresholdView));
      this.m_buttonMergeCreateBinaryImage = new global::System.Windows.Forms.Button();
      this.m_buttonCreateLabelImage = new global::System.Windows.Forms.Button();
      this.m_buttonCreateBinaryImages = new global::System.Windows.Forms.Button();
      this.label1 = new global::System.Windows.Forms.Label();
      this.label2 = new global::System.Windows.Forms.Label();
      this.label3 = new global::System.Windows.Forms.Label();
      this.m_panelThreshold2 = new global::System.Windows.Forms.Panel();
      this.m_rangeTrackbarTh2 = new Jaltevio.System.RangeTrackbarExWithNumericText();
      this.m_gcb2 = new Jaltevio.System.GraphicComboBox();
      this.m_panelThreshold3 = new global::System.Windows.Forms.Panel();
      this.m_rangeTrackbarTh3 = new Jaltevio.System.RangeTrackbarExWithNumericText();
      this.m_gcb3 = new Jaltevio.System.GraphicComboBox();
      this.m_checkBoxMinimizeRefresh = new global::System.Windows.Forms.CheckBox();
      this.m_gcb1 = new Jaltevio.System.GraphicComboBox();
      this.m_rangeTrackbarTh1 = new Jaltevio.System.RangeTrackbarExWithNumericText();
      this.m_panelThreshold2.SuspendLayout();
      this.m_panelThreshold3.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_buttonMergeCreateBinaryImage
      // 
      resources.ApplyResources(this.m_buttonMergeCreateBinaryImage, "m_buttonMergeCreateBinaryImage");
      this.m_buttonMergeCreateBinaryImage.Name = "m_buttonMergeCreateBinaryImage";
      this.m_buttonMergeCreateBinaryImage.UseVisualStyleBackColor = true;
      this.m_buttonMergeCreateBinaryImage.Click += new global::System.EventHandler(this.OnButtonMergeCreateBinaryImage_Click);
      // 
      // m_buttonCreateLabelImage
      // 
      resources.ApplyResources(this.m_buttonCreateLabelImage, "m_buttonCreateLabelImage");
      this.m_buttonCreateLabelImage.Name = "m_buttonCreateLabelImage";
      this.m_buttonCreateLabelImage.UseVisualStyleBackColor = true;
      this.m_buttonCreateLabelImage.Click += new global::System.EventHandler(this.OnButtonCreateLabelImage_Click);
      // 
      // m_buttonCreateBinaryImages
      // 
      resources.ApplyResources(this.m_buttonCreateBinaryImages, "m_buttonCreateBinaryImages");
      this.m_buttonCreateBinaryImages.Name = "m_buttonCreateBinaryImages";
      this.m_buttonCreateBinaryImages.UseVisualStyleBackColor = true;
      this.m_buttonCreateBinaryImages.Click += new global::System.EventHandler(this.OnButtonCreateBinaryImages_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // m_panelThreshold2
      // 
      resources.ApplyResources(this.m_panelThreshold2, "m_panelThreshold2");
      this.m_panelThreshold2.Controls.Add(this.m_rangeTrackbarTh2);
      this.m_panelThreshold2.Controls.Add(this.m_gcb2);
      this.m_panelThreshold2.Controls.Add(this.label2);
      this.m_panelThreshold2.Name = "m_panelThreshold2";
      // 
      // m_rangeTrackbarTh2
      // 
      resources.ApplyResources(this.m_rangeTrackbarTh2, "m_rangeTrackbarTh2");
      this.m_rangeTrackbarTh2.ConstrainedMaximum = 255D;
      this.m_rangeTrackbarTh2.ConstrainedMinimum = 0D;
      this.m_rangeTrackbarTh2.CursorBackColor = global::System.Drawing.Color.Green;
      this.m_rangeTrackbarTh2.CursorForeColor = global::System.Drawing.Color.LightGreen;
      this.m_rangeTrackbarTh2.FixedMaximum = false;
      this.m_rangeTrackbarTh2.FixedMinimum = false;
      this.m_rangeTrackbarTh2.InvertRangeDisplay = false;
      this.m_rangeTrackbarTh2.Maximum = 255D;
      this.m_rangeTrackbarTh2.Minimum = 0D;
      this.m_rangeTrackbarTh2.Name = "m_rangeTrackbarTh2";
      // 
      // m_gcb2
      // 
      this.m_gcb2.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.m_gcb2, "m_gcb2");
      this.m_gcb2.MaxVisibleItems = 4;
      this.m_gcb2.Name = "m_gcb2";
      this.m_gcb2.SelectedIndex = -1;
      this.m_gcb2.TransparentColor = global::System.Drawing.Color.Magenta;
      // 
      // m_panelThreshold3
      // 
      resources.ApplyResources(this.m_panelThreshold3, "m_panelThreshold3");
      this.m_panelThreshold3.Controls.Add(this.m_rangeTrackbarTh3);
      this.m_panelThreshold3.Controls.Add(this.m_gcb3);
      this.m_panelThreshold3.Controls.Add(this.label3);
      this.m_panelThreshold3.Name = "m_panelThreshold3";
      // 
      // m_rangeTrackbarTh3
      // 
      resources.ApplyResources(this.m_rangeTrackbarTh3, "m_rangeTrackbarTh3");
      this.m_rangeTrackbarTh3.ConstrainedMaximum = 255D;
      this.m_rangeTrackbarTh3.ConstrainedMinimum = 0D;
      this.m_rangeTrackbarTh3.CursorBackColor = global::System.Drawing.Color.Blue;
      this.m_rangeTrackbarTh3.CursorForeColor = global::System.Drawing.Color.LightBlue;
      this.m_rangeTrackbarTh3.FixedMaximum = false;
      this.m_rangeTrackbarTh3.FixedMinimum = false;
      this.m_rangeTrackbarTh3.InvertRangeDisplay = false;
      this.m_rangeTrackbarTh3.Maximum = 255D;
      this.m_rangeTrackbarTh3.Minimum = 0D;
      this.m_rangeTrackbarTh3.Name = "m_rangeTrackbarTh3";
      // 
      // m_gcb3
      // 
      this.m_gcb3.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.m_gcb3, "m_gcb3");
      this.m_gcb3.MaxVisibleItems = 4;
      this.m_gcb3.Name = "m_gcb3";
      this.m_gcb3.SelectedIndex = -1;
      this.m_gcb3.TransparentColor = global::System.Drawing.Color.Magenta;
      // 
      // m_checkBoxMinimizeRefresh
      // 
      resources.ApplyResources(this.m_checkBoxMinimizeRefresh, "m_checkBoxMinimizeRefresh");
      this.m_checkBoxMinimizeRefresh.Name = "m_checkBoxMinimizeRefresh";
      this.m_checkBoxMinimizeRefresh.UseVisualStyleBackColor = true;
      // 
      // m_gcb1
      // 
      this.m_gcb1.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.m_gcb1, "m_gcb1");
      this.m_gcb1.MaxVisibleItems = 4;
      this.m_gcb1.Name = "m_gcb1";
      this.m_gcb1.SelectedIndex = -1;
      this.m_gcb1.TransparentColor = global::System.Drawing.Color.Magenta;
      // 
      // m_rangeTrackbarTh1
      // 
      resources.ApplyResources(this.m_rangeTrackbarTh1, "m_rangeTrackbarTh1");
      this.m_rangeTrackbarTh1.ConstrainedMaximum = 255D;
      this.m_rangeTrackbarTh1.ConstrainedMinimum = 0D;
      this.m_rangeTrackbarTh1.CursorBackColor = global::System.Drawing.Color.Red;
      this.m_rangeTrackbarTh1.CursorForeColor = global::System.Drawing.Color.Salmon;
      this.m_rangeTrackbarTh1.FixedMaximum = false;
      this.m_rangeTrackbarTh1.FixedMinimum = false;
      this.m_rangeTrackbarTh1.InvertRangeDisplay = false;
      this.m_rangeTrackbarTh1.Maximum = 255D;
      this.m_rangeTrackbarTh1.Minimum = 0D;
      this.m_rangeTrackbarTh1.Name = "m_rangeTrackbarTh1";
      // 
      // ThresholdView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_rangeTrackbarTh1);
      this.Controls.Add(this.m_checkBoxMinimizeRefresh);
      this.Controls.Add(this.m_panelThreshold3);
      this.Controls.Add(this.m_panelThreshold2);
      this.Controls.Add(this.m_gcb1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.m_buttonCreateBinaryImages);
      this.Controls.Add(this.m_buttonCreateLabelImage);
      this.Controls.Add(this.m_buttonMergeCreateBinaryImage);
      this.Name = "ThresholdView";
      this.m_panelThreshold2.ResumeLayout(false);
      this.m_panelThreshold2.PerformLayout();
      this.m_panelThreshold3.ResumeLayout(false);
      this.m_panelThreshold3.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion


    #region Fields

    #region constants

    /// <summary>
    /// Item names compared with SelectedItem.Name in every selection handler, in GetBinaryImage and
    /// in UpdatePalette. The spelling must match exactly.
    /// </summary>
    private const string LOW_PASS = "lowpass";
    private const string HIGH_PASS = "highpass";
    private const string BAND_PASS = "bandpass";
    private const string BAND_STOP = "bandStop";

    #endregion

    #region private Fields

    private global::System.Windows.Forms.Button m_buttonMergeCreateBinaryImage;
    private global::System.Windows.Forms.Button m_buttonCreateLabelImage;
    private global::System.Windows.Forms.Button m_buttonCreateBinaryImages;
    private global::System.Windows.Forms.Label label1;
    private global::System.Windows.Forms.Label label2;
    private global::System.Windows.Forms.Label label3;
    private Jaltevio.System.GraphicComboBox m_gcb1;
    private Jaltevio.System.GraphicComboBox m_gcb2;
    private Jaltevio.System.GraphicComboBox m_gcb3;
    private global::System.Windows.Forms.Panel m_panelThreshold2;
    private global::System.Windows.Forms.Panel m_panelThreshold3;
    private global::System.Windows.Forms.CheckBox m_checkBoxMinimizeRefresh;
    private Jaltevio.System.RangeTrackbarExWithNumericText m_rangeTrackbarTh1;
    private Jaltevio.System.RangeTrackbarExWithNumericText m_rangeTrackbarTh2;
    private Jaltevio.System.RangeTrackbarExWithNumericText m_rangeTrackbarTh3;


    /// <summary>
    /// Held weakly so this control does not keep the viewer alive. After collection, Viewer is
    /// null.
    /// </summary>
    private global::System.WeakReference m_viewer = new WeakReference(null);
    private global::System.WeakReference m_imageView = null;
    /// <summary>
    /// Value bounds of the viewer's data, or 0..255 when there is none. They are used for the
    /// trackbar limits and as the map's input range.
    /// </summary>
    private Jaltevio.Math.IRangeD m_bounds = new Jaltevio.Math.RangeD(0.0, 255.0);

    /// <summary>
    /// The palette most recently built for preview. It is replaced, not edited in place, by
    /// UpdatePalette and Activated.
    /// </summary>
    private Jaltevio.Drawing.IPalette m_palette = null;
    /// <summary>
    /// The viewer's palette saved on activation. It supplies per-entry alpha and is restored on
    /// deactivation.
    /// </summary>
    private Jaltevio.Drawing.IPalette m_previousPalette = null;
    /// <summary>
    /// When false, palettes are built but never installed in the viewer.
    /// </summary>
    private bool m_activated = false;

    /// <summary>Required designer variable.</summary>
    private IContainer components = null;

    /// <summary>Bit mask of the buttons to show</summary>
    static private int m_showButtons = 0;

    /// <summary>In the case the viewer doesn't have an ImageToScreenMap. This one is the base. </summary>
    static private Jaltevio.Images.IImageToScreenMap m_defaultImageToScreenMap = new Jaltevio.Images.LinearImageToScreenMap();

    #endregion

    #endregion
  }
}
