/*
 * A WinForms property page that shows an image's general properties and writes the edited ones
 * back to that image. The constructor fills the combo boxes and builds the resolution list. It
 * then loads the image's current values through UpdateControls, and only afterwards attaches the
 * change handlers, so the first load does not count as an edit. Every handler calls
 * UpdateModified, which compares each control with the image and stores the result in Modified;
 * the Modified setter also enables or disables the apply button. ApplyChanges writes back only the
 * properties that differ, then reloads the controls and recomputes Modified.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Measurements;
using Jaltevio.Geometry;

namespace Jaltevio.Images
{
  /// <summary>
  /// Property-change subscribers are kept in WeakMulticastDelegate lists rather than ordinary event
  /// fields.
  /// </summary>
  public class ImageGeneralPropertiesView : UserControl, IPropertyChangeEvents
  {
    #region Construction And Destruction

    public ImageGeneralPropertiesView(IImage image)
    {
      InitializeComponent();
      // Marks "no resolution" in the resolution combo; it is compared by reference in
      // GetItemString and ApplyChanges.
      m_resolutionNone = new Resolution();
      m_resolutionNone.SetName(new LIString("Resolution.None"));
      m_image.Target = image;
      m_comboBoxColorSpace.Enumerable = Jaltevio.Images.Color.Globals.ColorSpaces.Values;
      // Only a default; UpdateControls replaces it with the image's own color space when the
      // format is a color format.
      m_comboBoxColorSpace.SelectedValue = Jaltevio.Images.Color.Globals.ColorSpaces["BGR"];
      m_comboBoxPixelType.GetItemString = (item) =>
      {
        // Unknown gets no display string; any other member is looked up by a key built from the
        // enum's full type name, a dot and the member name.
        if ((NumericTypeEnum)item == NumericTypeEnum.Unknown) return null;
        return Library.LocalizedString(string.Format("{0}.{1}", typeof(NumericTypeEnum).FullName, item.ToString()));
      };
      m_comboBoxPixelType.Type = typeof(NumericTypeEnum);
      var localizedString = new List<LIString>();
      // Each fixed category name becomes a localized item keyed "Image.Category." plus the name,
      // e.g. "Image.Category.Grey".
      foreach (var item in m_categories)
      {
        localizedString.Add(new LIString("Image.Category." + item, true));
      }
      m_comboBoxCategory.Enumerable = localizedString;
      m_comboBoxResolution.GetItemString = item =>
      {
        // Axes are compared with B masked out. A resolution whose axes differ from the image
        // size's axes gets no string; for example, X|Y|Z against an X|Y image. The none marker
        // always gets one.
        if (item != m_resolutionNone && !(image.Size.Axes & ~AxisEnum.B).Equals((item as Resolution).Axes & ~AxisEnum.B)) return null;
        return (item as Resolution).ToString("G6", null);
      };
      var res = image.Resolution as Resolution;
      // Only the first collection returned is used. When there is none, m_resolutions stays null
      // and the resolution is shown read-only.
      var resArray = Library.Application.Get<IResolutionCollection>(true);
      if (resArray != null && resArray.Length != 0)
      {
        m_resolutions = new ResolutionCollection();
        m_resolutions.Add(m_resolutionNone);
        // If the image's current resolution is not in the shared list, it is appended so the combo
        // can still select it.
        bool matchingFound = false;
        foreach (IResolution item in resArray[0])
        {
          m_resolutions.Add(item);
          if (item.Equals(res)) matchingFound = true;
        }
        if (!matchingFound && res != null)
        {
          m_resolutions.Add(res);
        }
        m_comboBoxResolution.Enumerable = m_resolutions;
        m_comboBoxResolution.SelectedValueChanged += new EventHandler(this.OnComboBoxResolutionSelectedValueChanged);
      }
      // Exactly one of the two resolution controls is visible, chosen by whether a resolution list
      // was built.
      m_comboBoxResolution.Visible = m_resolutions != null;
      m_textBoxResolution.Visible = m_resolutions == null;
      m_textBoxResolution.Text = res != null ? res.ToString("G6", null) : "";

      // Must run before the handlers below are attached; otherwise filling the controls would fire
      // them and call UpdateModified on a half-loaded view.
      UpdateControls();

      m_textBoxName.TextChanged += this.OnTextBoxNameTextChanged;
      m_numericUpDownXSize.ValueChanged += this.OnNumericUpDownSizeValueChanged;
      m_numericUpDownYSize.ValueChanged += this.OnNumericUpDownSizeValueChanged;
      m_numericUpDownZSize.ValueChanged += this.OnNumericUpDownSizeValueChanged;
      m_comboBoxColorSpace.SelectedValueChanged += this.OnComboBoxColorSpaceSelectedValueChanged;
      m_comboBoxPixelType.SelectedValueChanged += this.OnComboBoxPixelTypeSelectedValueChanged;
      m_comboBoxCategory.SelectedValueChanged += this.OnComboBoxCategorySelectedValueChanged;
    }

    public ImageGeneralPropertiesView(Jaltevio.Windows.IViewable viewable)
      : this(((IImageViewer)viewable).Data as IImage)
    {
      // The viewable must be an IImageViewer, or the cast throws. This variant also shows the
      // apply button.
      m_buttonApply.Visible = true;
    }

    #endregion

    #region Public Interface

    /// <summary>
    /// The apply button's enabled state always follows the stored flag.
    /// </summary>
    public bool Modified { get { return m_modified; } set { PropertyChangeEventsHelper.Assign(this, "Modified", "m_modified", value, m_propertyChanging, m_propertyChanged); m_buttonApply.Enabled = m_modified; } }

    public bool ButtonApplyVisible { get { return m_buttonApply.Visible; } set { m_buttonApply.Visible = value; } }

    public void ApplyChanges()
    {
      // Does nothing when no difference was detected.
      if (Modified)
      {
        var image = m_image.Target as IImage;
        if (NameModified()) ExtendedPropertiesHelper.Name[image] = new LIString(m_textBoxName.Text, false);
        if (SizeModified())
        {
          // The size is cloned so axes not edited here, such as B, keep their values; only X and Y
          // change, plus Z when the image has a Z axis.
          var size = (Coordinates)(image.Size as ICloneable).Clone();
          size.X = (int)m_numericUpDownXSize.Value;
          size.Y = (int)m_numericUpDownYSize.Value;
          if ((image.Size.Axes & AxisEnum.Z) != 0)
          {
            size.Z = (int)m_numericUpDownZSize.Value;
          }
          image.Resize(size, ReformatOptionsEnum.roPreserveContent, new Padding(PaddingTypeEnum.ptConstant, 0));
        }
        if (PixelTypeModified()) image.Format.NumericType = (NumericTypeEnum)m_comboBoxPixelType.SelectedValue;
        if (CategoryModified())
        {
          // The category is written through reflection to a public property named Category on the
          // image's runtime type, but UpdateControls reads it from the extended property value.
          m_image.Target.GetType().GetProperty("Category").SetValue(m_image.Target, m_comboBoxCategory.SelectedValue, null);
        }
        if (ColorSpaceModified())
        {
          (image.Format as Images.Color.IColorFormat).ColorSpace = (Images.Color.IColorSpace)m_comboBoxColorSpace.SelectedValue;
        }
        if (ResolutionModified())
        {
          // Choosing the none marker clears the image's resolution to null.
          var res = m_comboBoxResolution.SelectedValue as IResolution;
          (m_image.Target as IImage).Resolution = res != m_resolutionNone ? res : null;
        }
        // Reloads the controls from the image and then recomputes Modified, which should end false
        // when every write took effect.
        UpdateControls();
        UpdateModified();
      }
    }

    #endregion

    #region Events

    public event PropertyChangingEventHandler PropertyChanging
    {
      // The subscriber list is created on first subscription; removing a handler before any
      // subscription does nothing.
      add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
      remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
      remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
    }

    #endregion

    #region Event Handler Implementation

    private void OnTextBoxNameTextChanged(object sender, EventArgs e)
    {
      // A duplicate name only shows an error icon; it does not stop the edit from counting as a
      // modification or from being applied.
      CheckName();
      UpdateModified();
    }

    private void OnNumericUpDownSizeValueChanged(object sender, EventArgs e)
    {
      UpdateModified();
    }

    private void OnComboBoxColorSpaceSelectedValueChanged(object sender, EventArgs e)
    {
      UpdateModified();
    }

    private void OnComboBoxPixelTypeSelectedValueChanged(object sender, EventArgs e)
    {
      UpdateModified();
    }

    private void OnComboBoxCategorySelectedValueChanged(object sender, EventArgs e)
    {
      UpdateModified();
    }

    private void OnComboBoxResolutionSelectedValueChanged(object sender, EventArgs e)
    {
      UpdateModified();
    }

    private void OnButtonApplyClick(object sender, EventArgs e)
    {
      ApplyChanges();
    }

    #endregion

    #region Helper Functions

    /// <summary>
    /// Discards pending edits by reloading every control from the image.
    /// </summary>
    private void Reset()
    {
      UpdateControls();
      UpdateModified();
    }

    private void UpdateControls()
    {
      var image = m_image.Target as IImage;
      // Once the handlers are attached, each assignment here can fire one and re-run
      // UpdateModified.
      m_textBoxName.Text = ExtendedPropertiesHelper.Name[image].LocalizedString;
      m_textBoxFile.Text = (image as Jaltevio.IO.ISaveable).FileName;
      // Moves the caret to the end so the file name at the end of a long path stays in view.
      m_textBoxFile.SelectionStart = global::System.Math.Max(0, m_textBoxFile.Text.Length - 1);
      m_textBoxFile.ScrollToCaret();
      m_numericUpDownXSize.Value = image.Size.X.Value;
      m_numericUpDownYSize.Value = image.Size.Y.Value;
      bool zaxis = (image.Size.Axes & AxisEnum.Z) != 0;
      m_labelTimes2.Visible = zaxis;
      m_numericUpDownZSize.Visible = zaxis;
      if (zaxis)
      {
        m_numericUpDownZSize.Value = image.Size.Z.Value;
      }
      // B is display only; an image without a B value shows 1.
      m_numericUpDownBSize.Value = image.Size.B.HasValue ? image.Size.B.Value : 1;
      bool cs = image.Format is Jaltevio.Images.Color.IColorFormat;
      m_labelColorSpace.Enabled = cs;
      m_comboBoxColorSpace.Enabled = cs;
      if (cs)
      {
        // The color space is selected by matching its display text, not by the object.
        m_comboBoxColorSpace.Text = (image.Format as Jaltevio.Images.Color.IColorFormat).ColorSpace.ToString();
      }
      m_comboBoxPixelType.SelectedValue = image.Format.NumericType;
      m_textBoxStorageOrder.Text = image.Format.StorageOrder.Code;
      var category = ExtendedPropertiesHelper.Value[image, m_categoryPropertyName] as LIString;
      m_comboBoxCategory.SelectedValue = category;
      var origin = ExtendedPropertiesHelper.Value[image, m_originPropertyName] as ICoordinates;
      m_textBoxOrigin.Text = origin != null ? origin.ToString() : "";
      // A null resolution is shown as the none marker, which keeps ResolutionModified false until
      // the user changes it.
      m_comboBoxResolution.SelectedValue = image.Resolution != null ? image.Resolution : m_resolutionNone;
    }

    private void CheckName()
    {
      // Without a scriptable application the check is skipped, and any earlier error stays as it
      // was.
      if (Library.ScriptableApplication == null) return;
      foreach (IImage item in Library.ScriptableApplication.Images)
      {
        // The edited image is skipped by reference, so its own current name never counts as a
        // clash.
        if (item == m_image.Target) continue;
        if (ExtendedPropertiesHelper.Name[item].LocalizedString == m_textBoxName.Text)
        {
          m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("ImageGeneralPropertiesView.Image Name already used"));
          return;
        }
      }
      // An empty message clears the error icon.
      m_errorProvider.SetError(m_textBoxName, "");
    }

    private bool NameModified()
    {
      return m_textBoxName.Text != ExtendedPropertiesHelper.Name[m_image.Target].LocalizedString;
    }

    private bool SizeModified()
    {
      var image = m_image.Target as IImage;
      if (image.Size.X != m_numericUpDownXSize.Value) return true;
      if (image.Size.Y != m_numericUpDownYSize.Value) return true;
      // Z is compared only when the image has a Z axis, matching what ApplyChanges writes.
      if ((image.Size.Axes & AxisEnum.Z) != 0)
      {
        if (image.Size.Z != m_numericUpDownZSize.Value) return true;
      }
      return false;
    }

    private bool ColorSpaceModified()
    {
      var image = m_image.Target as IImage;
      // Images without a color format never report a color space change, because their combo is
      // disabled.
      if (!(image.Format is Images.Color.IColorFormat)) return false;
      return (image.Format as Images.Color.IColorFormat).ColorSpace != (Images.Color.IColorSpace)m_comboBoxColorSpace.SelectedValue;
    }

    private bool PixelTypeModified()
    {
      return (m_image.Target as IImage).Format.NumericType != (NumericTypeEnum)m_comboBoxPixelType.SelectedValue;
    }

    private bool CategoryModified()
    {
      var category = ExtendedPropertiesHelper.Value[m_image.Target, m_categoryPropertyName] as LIString;
      return category != m_comboBoxCategory.SelectedValue;
    }

    private bool ResolutionModified()
    {
      var image = m_image.Target as IImage;
      // Without an application resolution collection the resolution cannot be edited.
      if (m_resolutions == null) return false;
      // A null resolution counts as unchanged only while the none marker is selected.
      if (image.Resolution == null) return m_comboBoxResolution.SelectedValue != m_resolutionNone;
      return !m_comboBoxResolution.SelectedValue.Equals(image.Resolution);
    }

    private void UpdateModified()
    {
      // The non-short-circuit | evaluates every helper each time.
      Modified = NameModified() | SizeModified() | ColorSpaceModified() | PixelTypeModified() | CategoryModified() | ResolutionModified();
    }

    #endregion

    #region Overrides

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer Generated Code

    /// <summary>
    /// The four size boxes accept 1 to 1,000,000,000 and start at 1; the B box is read-only. The
    /// Apply click handler is wired here.
    /// </summary>
    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ImageGeneralPropertiesView));
      this.m_labelName = new Label();
      this.m_textBoxName = new TextBox();
      this.m_textBoxFile = new TextBox();
      this.m_labelFile = new Label();
      this.m_labelColorSpace = new Label();
      this.m_textBoxStorageOrder = new TextBox();
      this.m_labelStorageOrder = new Label();
      this.m_labelPixelType = new Label();
      this.m_labelSize = new Label();
      this.m_comboBoxColorSpace = new EnumerableComboBox();
      this.m_numericUpDownXSize = new NumericUpDownEx();
      this.m_numericUpDownYSize = new NumericUpDownEx();
      this.m_numericUpDownZSize = new NumericUpDownEx();
      this.m_labelTimes1 = new Label();
      this.m_labelTimes2 = new Label();
      this.m_labelCategory = new Label();
      this.m_textBoxOrigin = new TextBox();
      this.m_labelResolution = new Label();
      this.m_labelOrigin = new Label();
      this.m_comboBoxCategory = new EnumerableComboBox();
      this.m_comboBoxPixelType = new EnumComboBox();
      this.m_comboBoxResolution = new EnumerableComboBox();
      this.m_textBoxResolution = new TextBox();
      this.m_buttonApply = new Button();
      this.m_numericUpDownBSize = new NumericUpDownEx();
      this.m_labelBSize = new Label();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownXSize)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownYSize)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZSize)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownBSize)).BeginInit();
      this.SuspendLayout();
      // 
      // m_labelName
      // 
      resources.ApplyResources(this.m_labelName, "m_labelName");
      this.m_labelName.Name = "m_labelName";
      // 
      // m_textBoxName
      // 
      resources.ApplyResources(this.m_textBoxName, "m_textBoxName");
      this.m_textBoxName.Name = "m_textBoxName";
      // 
      // m_textBoxFile
      // 
      resources.ApplyResources(this.m_textBoxFile, "m_textBoxFile");
      this.m_textBoxFile.Name = "m_textBoxFile";
      this.m_textBoxFile.ReadOnly = true;
      this.m_textBoxFile.TabStop = false;
      // 
      // m_labelFile
      // 
      resources.ApplyResources(this.m_labelFile, "m_labelFile");
      this.m_labelFile.Name = "m_labelFile";
      // 
      // m_labelColorSpace
      // 
      resources.ApplyResources(this.m_labelColorSpace, "m_labelColorSpace");
      this.m_labelColorSpace.Name = "m_labelColorSpace";
      // 
      // m_textBoxStorageOrder
      // 
      resources.ApplyResources(this.m_textBoxStorageOrder, "m_textBoxStorageOrder");
      this.m_textBoxStorageOrder.Name = "m_textBoxStorageOrder";
      this.m_textBoxStorageOrder.ReadOnly = true;
      // 
      // m_labelStorageOrder
      // 
      resources.ApplyResources(this.m_labelStorageOrder, "m_labelStorageOrder");
      this.m_labelStorageOrder.Name = "m_labelStorageOrder";
      // 
      // m_labelPixelType
      // 
      resources.ApplyResources(this.m_labelPixelType, "m_labelPixelType");
      this.m_labelPixelType.Name = "m_labelPixelType";
      // 
      // m_labelSize
      // 
      resources.ApplyResources(this.m_labelSize, "m_labelSize");
      this.m_labelSize.Name = "m_labelSize";
      // 
      // m_comboBoxColorSpace
      // 
      this.m_comboBoxColorSpace.AutoPopulate = false;
      this.m_comboBoxColorSpace.DropDownStyle = ComboBoxStyle.DropDownList;
      this.m_comboBoxColorSpace.Enumerable = null;
      resources.ApplyResources(this.m_comboBoxColorSpace, "m_comboBoxColorSpace");
      this.m_comboBoxColorSpace.Name = "m_comboBoxColorSpace";
      this.m_comboBoxColorSpace.TabStop = false;
      // 
      // m_numericUpDownXSize
      // 
      resources.ApplyResources(this.m_numericUpDownXSize, "m_numericUpDownXSize");
      this.m_numericUpDownXSize.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
      this.m_numericUpDownXSize.Name = "m_numericUpDownXSize";
      this.m_numericUpDownXSize.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // m_numericUpDownYSize
      // 
      resources.ApplyResources(this.m_numericUpDownYSize, "m_numericUpDownYSize");
      this.m_numericUpDownYSize.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
      this.m_numericUpDownYSize.Name = "m_numericUpDownYSize";
      this.m_numericUpDownYSize.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // m_numericUpDownZSize
      // 
      resources.ApplyResources(this.m_numericUpDownZSize, "m_numericUpDownZSize");
      this.m_numericUpDownZSize.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
      this.m_numericUpDownZSize.Name = "m_numericUpDownZSize";
      this.m_numericUpDownZSize.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // m_labelTimes1
      // 
      resources.ApplyResources(this.m_labelTimes1, "m_labelTimes1");
      this.m_labelTimes1.Name = "m_labelTimes1";
      // 
      // m_labelTimes2
      // 
      resources.ApplyResources(this.m_labelTimes2, "m_labelTimes2");
      this.m_labelTimes2.Name = "m_labelTimes2";
      // 
      // m_labelCategory
      // 
      resources.ApplyResources(this.m_labelCategory, "m_labelCategory");
      this.m_labelCategory.Name = "m_labelCategory";
      // 
      // m_textBoxOrigin
      // 
      resources.ApplyResources(this.m_textBoxOrigin, "m_textBoxOrigin");
      this.m_textBoxOrigin.Name = "m_textBoxOrigin";
      this.m_textBoxOrigin.ReadOnly = true;
      this.m_textBoxOrigin.TabStop = false;
      // 
      // m_labelResolution
      // 
      resources.ApplyResources(this.m_labelResolution, "m_labelResolution");
      this.m_labelResolution.Name = "m_labelResolution";
      // 
      // m_labelOrigin
      // 
      resources.ApplyResources(this.m_labelOrigin, "m_labelOrigin");
      this.m_labelOrigin.Name = "m_labelOrigin";
      // 
      // m_comboBoxCategory
      // 
      this.m_comboBoxCategory.AutoPopulate = false;
      this.m_comboBoxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
      this.m_comboBoxCategory.Enumerable = null;
      this.m_comboBoxCategory.FormattingEnabled = true;
      resources.ApplyResources(this.m_comboBoxCategory, "m_comboBoxCategory");
      this.m_comboBoxCategory.Name = "m_comboBoxCategory";
      // 
      // m_comboBoxPixelType
      // 
      this.m_comboBoxPixelType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.m_comboBoxPixelType.FormattingEnabled = true;
      resources.ApplyResources(this.m_comboBoxPixelType, "m_comboBoxPixelType");
      this.m_comboBoxPixelType.Name = "m_comboBoxPixelType";
      this.m_comboBoxPixelType.Type = null;
      // 
      // m_comboBoxResolution
      // 
      this.m_comboBoxResolution.AutoPopulate = false;
      this.m_comboBoxResolution.DropDownStyle = ComboBoxStyle.DropDownList;
      this.m_comboBoxResolution.Enumerable = null;
      this.m_comboBoxResolution.FormattingEnabled = true;
      resources.ApplyResources(this.m_comboBoxResolution, "m_comboBoxResolution");
      this.m_comboBoxResolution.Name = "m_comboBoxResolution";
      // 
      // m_textBoxResolution
      // 
      resources.ApplyResources(this.m_textBoxResolution, "m_textBoxResolution");
      this.m_textBoxResolution.Name = "m_textBoxResolution";
      this.m_textBoxResolution.ReadOnly = true;
      this.m_textBoxResolution.TabStop = false;
      // 
      // m_buttonApply
      // 
      resources.ApplyResources(this.m_buttonApply, "m_buttonApply");
      this.m_buttonApply.Name = "m_buttonApply";
      this.m_buttonApply.UseVisualStyleBackColor = true;
      this.m_buttonApply.Click += new EventHandler(this.OnButtonApplyClick);
      // 
      // m_numericUpDownBSize
      // 
      resources.ApplyResources(this.m_numericUpDownBSize, "m_numericUpDownBSize");
      this.m_numericUpDownBSize.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
      this.m_numericUpDownBSize.Name = "m_numericUpDownBSize";
      this.m_numericUpDownBSize.ReadOnly = true;
      this.m_numericUpDownBSize.TabStop = false;
      this.m_numericUpDownBSize.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // m_labelBSize
      // 
      resources.ApplyResources(this.m_labelBSize, "m_labelBSize");
      this.m_labelBSize.Name = "m_labelBSize";
      // 
      // ImageGeneralPropertiesView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_numericUpDownBSize);
      this.Controls.Add(this.m_labelBSize);
      this.Controls.Add(this.m_buttonApply);
      this.Controls.Add(this.m_textBoxResolution);
      this.Controls.Add(this.m_comboBoxResolution);
      this.Controls.Add(this.m_textBoxOrigin);
      this.Controls.Add(this.m_labelResolution);
      this.Controls.Add(this.m_labelOrigin);
      this.Controls.Add(this.m_comboBoxCategory);
      this.Controls.Add(this.m_labelCategory);
      this.Controls.Add(this.m_labelTimes2);
      this.Controls.Add(this.m_labelTimes1);
      this.Controls.Add(this.m_numericUpDownZSize);
      this.Controls.Add(this.m_numericUpDownYSize);
      this.Controls.Add(this.m_numericUpDownXSize);
      this.Controls.Add(this.m_comboBoxColorSpace);
      this.Controls.Add(this.m_labelSize);
      this.Controls.Add(this.m_comboBoxPixelType);
      this.Controls.Add(this.m_labelPixelType);
      this.Controls.Add(this.m_textBoxStorageOrder);
      this.Controls.Add(this.m_labelStorageOrder);
      this.Controls.Add(this.m_labelColorSpace);
      this.Controls.Add(this.m_textBoxFile);
      this.Controls.Add(this.m_labelFile);
      this.Controls.Add(this.m_textBoxName);
      this.Controls.Add(this.m_labelName);
      this.Name = "ImageGeneralPropertiesView";
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownXSize)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownYSize)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZSize)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownBSize)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region Member Variables

    /// <summary>
    /// Holding the image weakly means this view does not keep it alive; every helper uses Target as
    /// IImage on the assumption that the image still exists.
    /// </summary>
    private WeakReference m_image = new WeakReference(null);
    private ErrorProvider m_errorProvider = new ErrorProvider();
    private bool m_modified = false;
    private global::System.ComponentModel.IContainer components = null;
    private ResolutionCollection m_resolutions;
    /// <summary>
    /// Sentinel used as the "none" entry; see the constructor.
    /// </summary>
    private Resolution m_resolutionNone;
    private WeakMulticastDelegate m_propertyChanging;
    private WeakMulticastDelegate m_propertyChanged;
    private Label m_labelName;
    private TextBox m_textBoxName;
    private TextBox m_textBoxFile;
    private Label m_labelFile;
    private Label m_labelColorSpace;
    private TextBox m_textBoxStorageOrder;
    private Label m_labelStorageOrder;
    private EnumComboBox m_comboBoxPixelType;
    private Label m_labelPixelType;
    private Label m_labelSize;
    private EnumerableComboBox m_comboBoxColorSpace;
    private NumericUpDownEx m_numericUpDownXSize;
    private NumericUpDownEx m_numericUpDownYSize;
    private NumericUpDownEx m_numericUpDownZSize;
    private Label m_labelTimes1;
    private Label m_labelTimes2;
    private EnumerableComboBox m_comboBoxCategory;
    private Label m_labelCategory;
    private TextBox m_textBoxOrigin;
    private Label m_labelResolution;
    private Label m_labelOrigin;
    private EnumerableComboBox m_comboBoxResolution;
    private TextBox m_textBoxResolution;
    private Button m_buttonApply;
    private NumericUpDownEx m_numericUpDownBSize;
    private Label m_labelBSize;
    /// <summary>
    /// Category keys offered in the category combo, in display order.
    /// </summary>
    private static string[] m_categories = new string[] {
      "Binary", "Grey", "Label", "Color", "Edge", "Complex", "Frequency"
    };
    private static LIString m_categoryPropertyName = new LIString("Property.Image.Category");
    private static LIString m_originPropertyName = new LIString("Property.Image.Origin");

    #endregion
  }
}
