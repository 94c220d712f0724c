/*
 * Holds Aphelion's image-related preferences. They sit in private fields until Apply(2) pushes
 * them into the live image, 3D and window globals; after that, many properties read and write
 * those globals directly. The m_applied flag decides which side a property touches: a value set
 * before Apply lives only in a field, and a value set after reaches the running application at
 * once. WriteXml and ReadXml persist the settings as child elements of an Images element in one
 * fixed order, and ReadXml skips elements by preferences version or by checking the current
 * element name. Six properties route their setters through PropertyChangeEventsHelper.Assign,
 * passing the name of a private Set method and the lazily created change-event lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;

namespace Aphelion4.Settings
{
	/// <summary>
	/// This class describes all images related settings used by Aphelion
	/// (this class only exposes persistable settings).
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class Images: SettingsCollectionItem, Jaltevio.System.IPropertyChangeEvents, ISettingsCollectionItem, Jaltevio.System.Serialization.Xml.ISerializable
	{
    #region Private Fields

    /// <summary>
    /// The fields below are the staged values used before Apply(2) has run. Apply copies them into
    /// the live globals, and until then the properties read and write them directly. An empty or
    /// null color space name is allowed and makes Apply set the global default color space to null.
    /// </summary>
    string m_defaultColorSpace = "BGR";
    byte m_jpegQuality = 100;
    bool m_fitToWindow = true;
    bool m_useMemorySavingImageView = false;
    bool m_useImageBoundsOnly = false;
    bool m_clipImageView = false;
    System.Drawing.Color m_windowBackColor = System.Drawing.Color.FromArgb(128, 128, 128);
    /// <summary>
    /// Stays null until Initialize runs, which happens in ReadXml or Apply, so ROIGraphicProperties
    /// returns null before either has been called.
    /// </summary>
    Jaltevio.Drawing.IGraphicPropertiesCollection m_roiGraphicProperties;
    long m_maximumImageSizeInBytes = -1;
    int m_mIVTColumnCount = 2;
    int m_mIVTRowCount = 2;
    bool m_autoDisplayTwoDImages = true;
    /// <summary>
    /// Null is a distinct third state, and WriteXml omits the DisplayThreeDImagesOnOpen element
    /// entirely while it is null.
    /// </summary>
    bool? m_displayThreeDImagesOnOpen = null;
    Jaltevio.Images.ThreeD.ThreeDViewerEnum m_defaultThreeDViewer = Jaltevio.Images.ThreeD.ThreeDViewerEnum.tv3MPR;
    int m_defaultSubSamplingFactor = 1;
    double? m_defaultIsoValue = null;
    bool m_useMemorySavingIsoSurface = true;
    long m_maximumVoxelCount = 1000000000;
    bool m_useDepthPeeling = true;
    bool m_blinkEnabled = true;
    /// <summary>
    /// Apply uses this to choose which layout command to execute. ReadXml fills it from the
    /// MIVTMode element, and WriteXml derives the saved mode from the Custom command's Checked
    /// state rather than from this field.
    /// </summary>
    MIVTModeEnum m_mivtMode = MIVTModeEnum.mivtmSingle;
    Jaltevio.Drawing.ScrollToSelectionModeEnum m_scrollToSelectionMode = Jaltevio.Drawing.ScrollToSelectionModeEnum.ssmDisplay;

    /// <summary>
    /// Guards Initialize so that the ROI collection is built only once, even though both ReadXml
    /// and Apply call it.
    /// </summary>
    bool m_initialized = false;
    /// <summary>
    /// Set only at the end of Apply(2). From then on, the getters and setters that check it bypass
    /// the fields and work on the live globals and main form.
    /// </summary>
    bool m_applied = false;

    #endregion // Private Fields

    #region Constructors

    /// <summary>
    /// Creates a Images instance.
    /// </summary>
    public Images(): base(true, new Jaltevio.System.LIString("Description.Images related settings"), new Jaltevio.System.LIString ("Category.Appearance"))
    {
    }

    #endregion // Constructors

    #region IPropertyChangeEvents Members

    /// <summary>
    /// Public event.
    /// </summary>
    public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // The delegate list is created on the first subscription, so it stays null for an instance
        // that nobody listens to.
        if (m_propertyChanging == null) m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove
      {
        // Removing a handler before any has been added is a no-op rather than an error.
        if (m_propertyChanging != null) m_propertyChanging.Remove(value);
      }
    }

    /// <summary>
    /// Public event.
    /// </summary>
    public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if (m_propertyChanged == null) m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove
      {
        if (m_propertyChanged != null) m_propertyChanged.Remove(value);
      }
    }

    #endregion

    #region Persistable Properties

    /// <summary>
    /// These two lists are handed to PropertyChangeEventsHelper.Assign on every routed set, and
    /// either may still be null at that point.
    /// </summary>
    Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
    Jaltevio.System.WeakMulticastDelegate m_propertyChanged;
    
    /// <summary>
    /// Gets or sets the default color space.
    /// </summary>
    [System.ComponentModel.Description("Default color space to use when reading image files")]
    public string DefaultColorSpace
    {
      get { return m_defaultColorSpace; }
      set
      {
        // Null or empty passes this check and means "use the default color space"; any other name
        // must be a key of ColorSpaces, or a plain Exception with a localized message is thrown
        // before anything changes.
        if (!string.IsNullOrEmpty(value) && !Jaltevio.Images.Color.Globals.ColorSpaces.ContainsKey(value))
          throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Invalid color space name '{0}'"), value));
        // The value is stored by SetDefaultColorSpace, which also updates the global color space
        // once the settings have been applied.
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "DefaultColorSpace", "SetDefaultColorSpace", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the jpeg quality (0 = low, 100 = high)
    /// </summary>
    [System.ComponentModel.Description("The quality of the compression when writing to JPEG format (0 = worst, 100 = best)")]
    public byte JPEGQuality
    {
      get { return m_jpegQuality; }
      // The value is stored by SetJPEGQuality, and no range check is needed because a byte already
      // limits it to 0..255.
      set { Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "JPEGQuality", "SetJPEGQuality", value, m_propertyChanging, m_propertyChanged); }
    }

    /// <summary>
    /// Gets or sets the fit to window flag.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether to fit the image to the window size when the image is displayed")]
    public bool FitToWindow
    {
      // Unlike most applied properties, this getter always returns the field; SetFitToWindow keeps
      // the field and the drag-drop handler global in step after Apply.
      get { return m_fitToWindow; }
      set { Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "FitToWindow", "SetFitToWindow", value, m_propertyChanging, m_propertyChanged); }
    }

    /// <summary>
    /// Hidden from the property grid, and populated only after Initialize has run.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Jaltevio.Drawing.IGraphicPropertiesCollection ROIGraphicProperties
    {
      get { return m_roiGraphicProperties; }
    }

    /// <summary>
    /// Gets or sets the window background color.
    /// </summary>
    [System.ComponentModel.Description("The background color of the image windows")]
    public System.Drawing.Color WindowBackColor
    {
      get
      {
        // Before Apply, the color lives in the field; afterwards the main form's tab is the single
        // source of truth and the field is no longer updated by this property.
        if (!m_applied) return m_windowBackColor;
        return Application.MainForm.MultiImageViewTab.ItemBackColor;
      }
      set
      {
        if (m_applied) Application.MainForm.MultiImageViewTab.ItemBackColor = value;
        else m_windowBackColor = value;
      }
    }

    /// <summary>
    /// Gets or sets the use memory saving image view flag.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating ImageView controls (2D) should try and minimize the amount of memory used")]
    public bool UseMemorySavingImageView
    {
      get
      {
        // Same staged/live pattern as WindowBackColor, but backed by Jaltevio.Images.Globals
        // instead of the main form.
        if (!m_applied) return m_useMemorySavingImageView;
        return Jaltevio.Images.Globals.UseMemorySavingImageView;
      }
      set
      {
        if (m_applied) Jaltevio.Images.Globals.UseMemorySavingImageView = value;
        else m_useMemorySavingImageView = value;
      }
    }

    /// <summary>
    /// Gets or sets whether the data bounds are computed only on image-like data (as opposed to overlayed objects).
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether the data bounds are computed only on image-like data (as opposed to overlayed objects)")]
    public bool UseImageBoundsOnly
    {
      get
      {
        if (!m_applied) return m_useImageBoundsOnly;
        return Jaltevio.Images.Globals.UseImageBoundsOnly;
      }
      set
      {
        if (m_applied) Jaltevio.Images.Globals.UseImageBoundsOnly = value;
        else m_useImageBoundsOnly = value;
      }
    }

    /// <summary>
    /// Gets or sets the clip image view flag.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether to clip objects extending beyond image bounds (UseImageBoundsOnly must also be set to true)")]
    public bool ClipImageView
    {
      get
      {
        // This only stores the flag; the dependency on UseImageBoundsOnly described above is not
        // enforced here.
        if (!m_applied) return m_clipImageView;
        return Jaltevio.Images.Globals.ClipImageView;
      }
      set
      {
        if (m_applied) Jaltevio.Images.Globals.ClipImageView = value;
        else m_clipImageView = value;
      }
    }

    /// <summary>
    /// Gets or sets the maximum image size in bytes that is completely allocated in memory.
    /// </summary>
    [System.ComponentModel.Description("The maximum size in bytes of an image completely allocated in memory (above this size, a 'multi-resolution tiled image' is created)")]
    public long MaximumImageSizeInBytes
    {
      get
      {
        // The default of -1 is passed through to the global unchanged by Apply.
        if (!m_applied) return m_maximumImageSizeInBytes;
        return Jaltevio.Images.Globals.MaximumImageSizeInBytes;
      }
      set
      {
        if (m_applied) Jaltevio.Images.Globals.MaximumImageSizeInBytes = value;
        else m_maximumImageSizeInBytes = value;
      }
    }
    
    /// <summary>
    /// Gets or sets the automatic show 2D image flag.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether 2D images should be automatically displayed when created in Aphelion")]
    public bool AutoDisplayTwoDImages
    {
      // Plain field-backed setting: Apply does not push it anywhere, and WriteXml and ReadXml do
      // not persist it.
      get { return m_autoDisplayTwoDImages; }
      set { m_autoDisplayTwoDImages = value; }
    }
    
    /// <summary>
    /// Gets whether 3D images should be automatically displayed when the are opened from a file or null if the file's setting should be observed.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether 3D images should be automatically displayed when the are opened from a file")]
    public bool? DisplayThreeDImagesOnOpen
    {
      // Plain field-backed setting that Apply ignores; it is persisted only when it has a value,
      // and read back only when its element is present.
      get { return m_displayThreeDImagesOnOpen; }
      set { m_displayThreeDImagesOnOpen = value; }
    }
    
    /// <summary>
    /// Gets or sets the default 3D viewer.
    /// </summary>
    [System.ComponentModel.Description("The default 3D viewer to create when double-clicking on a 3D image")]
    [System.ComponentModel.TypeConverter(typeof(Jaltevio.System.LocalizedEnumConverter))] 
    public Jaltevio.Images.ThreeD.ThreeDViewerEnum DefaultThreeDViewer
    {
      get
      {
        if (!m_applied) return m_defaultThreeDViewer;
        return Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultThreeDViewer;
      }
      set
      {
        if (m_applied) Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultThreeDViewer = value;
        else m_defaultThreeDViewer = value;
      }
    }
    
    /// <summary>
    /// Gets or sets the default subsampling factors.
    /// </summary>
    [System.ComponentModel.Description("The default subsampling factor to use when displaying 3D data")]
    public int DefaultSubSamplingFactor
    {
      get
      {
        if (!m_applied) return m_defaultSubSamplingFactor;
        // After Apply, only the X component of the three-axis global is reported, truncated to
        // int.
        return (int)Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors.X.Value;
      }
      set
      {
        // A single factor is spread to all three axes, so setting 2 produces Coordinates(2, 2, 2).
        if (m_applied) Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors = new Jaltevio.Geometry.Coordinates((long)value, (long)value, (long)value);
        else m_defaultSubSamplingFactor = value;
      }
    }

    /// <summary>
    /// Gets or sets the default subsampling factors of the subsampled data.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Description("The default subsampling factors to use when displaying 3D data")]
    public Jaltevio.Geometry.ICoordinates DefaultSubSamplingFactors
    {
      // Always reads the live global regardless of m_applied, so it reflects the staged factor
      // only after Apply(2) has run.
      get { return Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors; }
    }
    
    /// <summary>
    /// Gets or sets the default IsoValue when a new IsoSurface viewer is created.
    /// </summary>
    [System.ComponentModel.Description("The default IsoValue used when created a new IsoSurface viewer")]
    public double? DefaultIsoValue
    {
      get
      {
        // Null is a valid value here and is carried through to the drag-drop handler global as-is.
        if (!m_applied) return m_defaultIsoValue;
        return Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultIsoValue;
      }
      set
      {
        if (m_applied) Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultIsoValue = value;
        else m_defaultIsoValue = value;
      }
    }

    /// <summary>
    /// Gets or sets the UseMemorySavingIsoSurface flag.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether to use a memory saving implementation of the IsoSurface viewer")]
    public bool UseMemorySavingIsoSurface
    {
      get
      {
        if (!m_applied)
          return m_useMemorySavingIsoSurface;
        return Jaltevio.Images.ThreeD.VTK.Globals.UseMemorySavingIsoSurface;
      }
      set
      {
        if (m_applied) Jaltevio.Images.ThreeD.VTK.Globals.UseMemorySavingIsoSurface = value;
        else m_useMemorySavingIsoSurface = value;
      }
    }

    /// <summary>
    /// Gets or sets the maximum voxel count when displaying 3D data (automatic sub-sampling applies otherwise).
    /// </summary>
    [System.ComponentModel.Description("When exceeding this limit, 3D data is automatically sub-sampled (use 0 to set no limit)")]
    public long MaximumVoxelCount
    {
      get
      {
        // The limit is stored and applied unchanged; there is no validation of negative values.
        if (!m_applied) return m_maximumVoxelCount;
        return Jaltevio.Images.ThreeD.VTK.Globals.MaximumVoxelCount;
      }
      set
      {
        if (m_applied) Jaltevio.Images.ThreeD.VTK.Globals.MaximumVoxelCount = value;
        else m_maximumVoxelCount = value;
      }
    }

    /// <summary>
    /// Gets or sets the UseDepthPeeling flag.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether to use the depth peeling implementation to render polygons (default is true)")]
    public bool UseDepthPeeling
    {
      get
      {
        if (!m_applied)
          return m_useDepthPeeling;
        return Jaltevio.Images.ThreeD.VTK.Globals.UseDepthPeeling;
      }
      set
      {
        if (m_applied) Jaltevio.Images.ThreeD.VTK.Globals.UseDepthPeeling = value;
        else m_useDepthPeeling = value;
      }
    }

    /// <summary>
    /// Gets or sets the BlinkEnabled flag.
    /// </summary>
    [System.ComponentModel.Description("Flag indicating whether to enable object blinking when selecting a 3D object")]
    public bool BlinkEnabled
    {
      get
      {
        if (!m_applied)
          return m_blinkEnabled;
        // After Apply, this reads and writes the ViewersView default values rather than the field.
        return Jaltevio.Windows.ViewersView.DefaultValues.BlinkEnabled;
      }
      set
      {
        if (m_applied) Jaltevio.Windows.ViewersView.DefaultValues.BlinkEnabled = value;
        else m_blinkEnabled = value;
      }
    }

    /// <summary>
    /// Gets or sets the number of columns of Image Windows.
    /// </summary>
    [System.ComponentModel.Description("The number of columns of Image Windows")]
    public int MIVTColumnCount
    {
      get
      {
        if (!m_applied) return m_mIVTColumnCount;
        // After Apply, the count comes from the Custom layout command, which SetMIVTColumnCount
        // keeps clamped.
        return Application.MainForm.MultiImageViewTab.Commands.Custom.ColumnCount;
      }
      set
      {
        // Goes through SetMIVTColumnCount, which clamps the value to 1..10 before storing it.
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "MIVTColumnCount", "SetMIVTColumnCount", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the number of rows of Image Windows.
    /// </summary>
    [System.ComponentModel.Description("The number of rows of Image Windows")]
    public int MIVTRowCount
    {
      get
      {
        if (!m_applied) return m_mIVTRowCount;
        // Mirrors MIVTColumnCount, reading the row count from the Custom layout command after
        // Apply.
        return Application.MainForm.MultiImageViewTab.Commands.Custom.RowCount;
      }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "MIVTRowCount", "SetMIVTRowCount", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets how the image views scroll to selection.
    /// </summary>
    [System.ComponentModel.Description("Defines the way the image views are scrolled when objects are selected in the grid")]
    public Jaltevio.Drawing.ScrollToSelectionModeEnum ScrollToSelectionMode
    {
      get
      {
        if (!m_applied) return m_scrollToSelectionMode;
        // After Apply, the mode is read from Application.DrawingTool rather than from the field.
        return Application.DrawingTool.ScrollToSelectionMode;
      }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "ScrollToSelectionMode", "SetScrollToSelectionMode", value, m_propertyChanging, m_propertyChanged);
      }
    }

    #endregion // Persistable Properties

    #region ISerializable Members

    /// <summary>
    /// Writes the perferences to the provided XmlWriter.
    /// </summary>
    public void WriteXml(System.Xml.XmlWriter w)
    {
      // The element order below must match the order ReadXml consumes, because ReadXml reads the
      // elements sequentially by name.
      w.WriteStartElement("Images");
      w.WriteElementString("FitToWindow", m_fitToWindow.ToString(System.Globalization.CultureInfo.InvariantCulture));
      // Goes through the property, so after Apply the color is taken from the main form's tab.
      Helper.WriteXml(w, this.WindowBackColor, "WindowBackColor");
      w.WriteElementString("MIVTColumnCount", this.MIVTColumnCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
      w.WriteElementString("MIVTRowCount", this.MIVTRowCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
      // Requires the main form to exist, since the mode is taken from the Custom command's Checked
      // state; unchecked saves as mivtmSingle.
      w.WriteElementString("MIVTMode", Application.MainForm.MultiImageViewTab.Commands.Custom.Checked ? MIVTModeEnum.mivtmCustom.ToString() : MIVTModeEnum.mivtmSingle.ToString());
      w.WriteElementString("UseMemorySavingImageView", this.UseMemorySavingImageView.ToString());
      w.WriteElementString("UseImageBoundsOnly", this.UseImageBoundsOnly.ToString());
      w.WriteElementString("ClipImageView", this.ClipImageView.ToString());
      w.WriteElementString("MaximumImageSizeInBytes", this.MaximumImageSizeInBytes.ToString());
      // Omitted while null, which is why ReadXml checks r.Name before reading it.
      if (m_displayThreeDImagesOnOpen.HasValue) w.WriteElementString("DisplayThreeDImagesOnOpen", m_displayThreeDImagesOnOpen.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
      w.WriteElementString("DefaultThreeDViewer", this.DefaultThreeDViewer.ToString());
      w.WriteElementString("UseMemorySavingIsoSurface", this.UseMemorySavingIsoSurface.ToString());
      w.WriteElementString("DefaultSubSamplingFactor", this.DefaultSubSamplingFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
      // With no iso value, a null string is written, giving an empty element that ReadXml turns
      // back into null.
      w.WriteElementString("DefaultIsoValue", this.DefaultIsoValue.HasValue ? this.DefaultIsoValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null);
      w.WriteElementString("BlinkEnabled", this.BlinkEnabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
      w.WriteElementString("MaximumVoxelCount", this.MaximumVoxelCount.ToString());
      // An empty name is written as an empty element, and ReadXml accepts that as "use the default
      // color space".
      w.WriteElementString("DefaultColorSpace", this.DefaultColorSpace);
      w.WriteElementString("JPEGQuality", this.JPEGQuality.ToString(System.Globalization.CultureInfo.InvariantCulture));
      w.WriteElementString("ScrollToSelectionMode", this.ScrollToSelectionMode.ToString());
      w.WriteElementString("UseDepthPeeling", this.UseDepthPeeling.ToString());
      w.WriteFullEndElement(); // Images
    }
    
    /// <summary>
    /// Reads the perferences from the provided XmlReader.
    /// </summary>
    public void ReadXml(System.Xml.XmlReader r)
    {
      // Ensures the ROI collection exists even if Apply has not run yet.
      this.Initialize();
      // The reader must be an XmlTextReader that exposes Version and IsDefaultSettings; any other
      // reader type fails this cast with InvalidCastException.
      var preferencesVersion = ((XmlTextReader)r).Version;

      r.ReadStartElement("Images");
      this.FitToWindow = bool.Parse(r.ReadElementString("FitToWindow"));
      // Writes straight into the field, bypassing the WindowBackColor property and its m_applied
      // check.
      Helper.ReadXml(r, out m_windowBackColor, "WindowBackColor");
      // Files older than 4.1.1 lack the elements in this block, so reading them is skipped to keep
      // the reader aligned with what was written.
      if (preferencesVersion >= Helper.m_version4_1_1)
      {
        this.MIVTColumnCount = int.Parse(r.ReadElementString("MIVTColumnCount"), System.Globalization.CultureInfo.InvariantCulture);
        this.MIVTRowCount = int.Parse(r.ReadElementString("MIVTRowCount"), System.Globalization.CultureInfo.InvariantCulture);
        m_mivtMode = (MIVTModeEnum)Enum.Parse(typeof(MIVTModeEnum), r.ReadElementString("MIVTMode"));
        this.UseMemorySavingImageView = bool.Parse(r.ReadElementString("UseMemorySavingImageView"));
        // These three elements were added later within the 4.1.1 block, so each one is read only
        // if it is the current element.
        if (r.Name == "UseImageBoundsOnly") this.UseImageBoundsOnly = bool.Parse(r.ReadElementString("UseImageBoundsOnly"));
        if (r.Name == "ClipImageView") this.ClipImageView = bool.Parse(r.ReadElementString("ClipImageView"));
        if (r.Name == "MaximumImageSizeInBytes") this.MaximumImageSizeInBytes = long.Parse(r.ReadElementString("MaximumImageSizeInBytes"));
      }
      // Present only when the saved value was not null; otherwise the field keeps its current
      // value.
      if (r.Name == "DisplayThreeDImagesOnOpen") m_displayThreeDImagesOnOpen = bool.Parse(r.ReadElementString("DisplayThreeDImagesOnOpen"));
      this.DefaultThreeDViewer = (Jaltevio.Images.ThreeD.ThreeDViewerEnum)Enum.Parse(typeof(Jaltevio.Images.ThreeD.ThreeDViewerEnum), r.ReadElementString("DefaultThreeDViewer"));
      // The iso-surface, sub-sampling and iso-value settings exist only from 4.0.9 onwards.
      if (preferencesVersion >= Helper.m_version4_0_9)
      {
        this.UseMemorySavingIsoSurface = bool.Parse(r.ReadElementString("UseMemorySavingIsoSurface"));
        this.DefaultSubSamplingFactor = int.Parse(r.ReadElementString("DefaultSubSamplingFactor"), System.Globalization.CultureInfo.InvariantCulture);
        string val = r.ReadElementString("DefaultIsoValue");
        // An empty element, as written for a missing iso value, maps back to null.
        if (string.IsNullOrEmpty(val)) this.DefaultIsoValue = null;
        else this.DefaultIsoValue = double.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
      }
      if (((XmlTextReader)r).Version >= Helper.m_version4_0_10)
      {
        this.BlinkEnabled = bool.Parse(r.ReadElementString("BlinkEnabled"));
      }
      // Optional element, read only when the reader is positioned on it; ReadElementString with no
      // name reads the current element.
      if (r.Name == "MaximumVoxelCount") this.MaximumVoxelCount = long.Parse(r.ReadElementString());
      if (((XmlTextReader)r).Version >= Helper.m_version4_1_0)
      {
        // Always consumed when the version allows it, so that the reader advances, but it is kept
        // only when reading default settings.
        string defaultColorSpace = r.ReadElementString("DefaultColorSpace");
        if (((XmlTextReader)r).IsDefaultSettings)
        {
          // An unknown name falls back to "BGR" so that the DefaultColorSpace setter does not
          // throw on stale defaults.
          if (!string.IsNullOrEmpty(defaultColorSpace) && !Jaltevio.Images.Color.Globals.ColorSpaces.ContainsKey(defaultColorSpace))
            defaultColorSpace = "BGR";
          this.DefaultColorSpace = defaultColorSpace;
        }
      }
      if (((XmlTextReader)r).Version >= Helper.m_version4_1_1)
      {
        this.JPEGQuality = byte.Parse(r.ReadElementString("JPEGQuality"), System.Globalization.CultureInfo.InvariantCulture);
      }
      // Requires both a version of 4.3.0 or later and the element being present.
      if (((XmlTextReader)r).Version >= Helper.m_version4_3_0 && r.Name == "ScrollToSelectionMode")
      {
        this.ScrollToSelectionMode = (Jaltevio.Drawing.ScrollToSelectionModeEnum)Enum.Parse(typeof(Jaltevio.Drawing.ScrollToSelectionModeEnum), r.ReadElementString("ScrollToSelectionMode"));
      }
      if (r.Name == "UseDepthPeeling") this.UseDepthPeeling = bool.Parse(r.ReadElementString("UseDepthPeeling"));

      // Fails if an unexpected element remains, so any new element must be added here in the same
      // position as in WriteXml.
      r.ReadEndElement(); // Images
    }
    
    #endregion // ISerializable Members

    /// <summary>
    /// Applies the Second step of the Images preferences : apply everything.
    /// </summary>
    public void Apply(int step)
    {
      // Runs on every step, but only step 2 changes anything.
      this.Initialize();
      if (step == 2)
      {
        // A non-empty name is looked up in ColorSpaces, and the setter and ReadXml only let
        // through names that are keys there.
        Jaltevio.Images.Color.Globals.DefaultColorSpace = string.IsNullOrEmpty(m_defaultColorSpace) ? null : Jaltevio.Images.Color.Globals.ColorSpaces[m_defaultColorSpace];
        this.ApplyJPEGQuality();
        Application.MainForm.MultiImageViewTab.ItemBackColor = m_windowBackColor;
        Jaltevio.Images.Globals.UseMemorySavingImageView = m_useMemorySavingImageView;
        Jaltevio.Images.Globals.UseImageBoundsOnly = m_useImageBoundsOnly;
        Jaltevio.Images.Globals.ClipImageView = m_clipImageView;
        Jaltevio.Images.Globals.MaximumImageSizeInBytes = m_maximumImageSizeInBytes;
        Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultThreeDViewer = m_defaultThreeDViewer;
        Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors = new Jaltevio.Geometry.Coordinates((long)m_defaultSubSamplingFactor, (long)m_defaultSubSamplingFactor, (long)m_defaultSubSamplingFactor);
        Jaltevio.Images.MultiImageViewTabDragDropHandler.DefaultIsoValue = m_defaultIsoValue;
        Jaltevio.Images.ThreeD.VTK.Globals.UseMemorySavingIsoSurface = m_useMemorySavingIsoSurface;
        Jaltevio.Images.ThreeD.VTK.Globals.MaximumVoxelCount = m_maximumVoxelCount;
        Jaltevio.Images.ThreeD.VTK.Globals.UseDepthPeeling = m_useDepthPeeling;
        Jaltevio.Windows.ViewersView.DefaultValues.BlinkEnabled = m_blinkEnabled;
        // The counts are set before the layout command executes below, so a custom layout uses the
        // staged grid size.
        Application.MainForm.MultiImageViewTab.Commands.Custom.ColumnCount = m_mIVTColumnCount;
        Application.MainForm.MultiImageViewTab.Commands.Custom.RowCount = m_mIVTRowCount;
        Application.DrawingTool.ScrollToSelectionMode = m_scrollToSelectionMode;
        Jaltevio.Images.MultiImageViewTabDragDropHandler.FitToWindow = m_fitToWindow;
        // mivtmCustom runs the Custom layout command; any other mode runs OnexOne.
        if (m_mivtMode == MIVTModeEnum.mivtmCustom) Application.MainForm.MultiImageViewTab.Commands.Custom.Execute();
        else Application.MainForm.MultiImageViewTab.Commands.OnexOne.Execute();

        // Set last, so that every setter called afterwards writes to the live globals instead of
        // the fields.
        m_applied = true;
      }
    }

    /// <summary>
    /// Returns the string representation of the obejct ("" to use default Object's ToString method).
    /// </summary>
    public override string ToString()
    {
      return "";
    }

    #region Private Methods

    private void Initialize()
    {
      // Makes repeated calls from ReadXml and Apply cheap and keeps a single ROI collection
      // instance.
      if (m_initialized) return;

      // creates ROIGraphicPropertiesCollection
      Jaltevio.Drawing.StandardProperties roiGraphicProperties = new Jaltevio.Drawing.StandardProperties();
      roiGraphicProperties.LineColor = System.Drawing.Color.LightGreen;
      roiGraphicProperties.FillStyle = Jaltevio.Drawing.FillStyleEnum.Transparent;
      m_roiGraphicProperties = new Jaltevio.Drawing.GraphicPropertiesCollection();
      // The collection holds one entry: a light green outline with a transparent fill.
      m_roiGraphicProperties.Add(roiGraphicProperties);
      
      m_initialized = true;
    }

    void SetDefaultColorSpace(string value)
    {
      // The field is updated even after Apply, which keeps the getter, which always reads the
      // field, consistent.
      m_defaultColorSpace = value;
      if (m_applied)
      {
        // if value == null or m_defaultColorSpace == null then use default color space
        Jaltevio.Images.Color.Globals.DefaultColorSpace = string.IsNullOrEmpty(m_defaultColorSpace) ? null : Jaltevio.Images.Color.Globals.ColorSpaces[m_defaultColorSpace];
      }
    }
    
    void SetJPEGQuality(byte value)
    {
      m_jpegQuality = value;
      // Before Apply, the quality is only stored, and Apply(2) pushes it to the writers later.
      if (m_applied) this.ApplyJPEGQuality();
    }
    
    void SetMIVTColumnCount(int value)
    {
      // Clamped to 1..10, so 0 becomes 1 and 15 becomes 10.
      m_mIVTColumnCount = Math.Max(1, Math.Min(10, value));
      if (m_applied) Application.MainForm.MultiImageViewTab.Commands.Custom.ColumnCount = m_mIVTColumnCount;
    }

    void SetMIVTRowCount(int value)
    {
      // Same 1..10 clamp as the column count; for example, -3 becomes 1.
      m_mIVTRowCount = Math.Max(1, Math.Min(10, value));
      if (m_applied) Application.MainForm.MultiImageViewTab.Commands.Custom.RowCount = m_mIVTRowCount;
    }

    void SetFitToWindow(bool value)
    {
      m_fitToWindow = value;
      // Before Apply, only the field changes, and Apply(2) copies it to the drag-drop handler.
      if (m_applied) Jaltevio.Images.MultiImageViewTabDragDropHandler.FitToWindow = m_fitToWindow;
    }
    
    void SetScrollToSelectionMode(Jaltevio.Drawing.ScrollToSelectionModeEnum value)
    {
      m_scrollToSelectionMode = value;
      // After Apply, this keeps the field and the drawing tool's mode in step.
      if (m_applied) Application.DrawingTool.ScrollToSelectionMode = m_scrollToSelectionMode;
    }

    void ApplyJPEGQuality()
    {
      // search for a writer that is also a IJPEGWriter
      foreach (Jaltevio.Images.IO.IBitmapWriter writer in Jaltevio.Images.IO.Globals.BitmapWriters.Find("jpg", false))
      {
        // Sets Quality on each writer registered for "jpg" that implements IJPEGWriter, reaching
        // it through the JPEGWriter class.
        if (writer is Jaltevio.Images.IO.IJPEGWriter) (writer as Jaltevio.Images.IO.JPEGWriter).Quality = m_jpegQuality;
      }
    }

    #endregion // Private Methods

    #region Public Types

    /// <summary>
    /// Apply maps mivtmSingle to the OnexOne command and mivtmCustom to the Custom command.
    /// </summary>
    public enum MIVTModeEnum
    {
      mivtmSingle,
      mivtmCustom
    }

    #endregion // Public Types
  }
}
