/*
 * Holds the application's image and 3D display settings, reads and writes them as one "Images" XML
 * element, and pushes them into library and main-window globals. Values loaded or set before
 * Apply(2) are kept only in the private fields. Apply(2) copies every field into the live globals
 * and then sets m_applied. After that, most getters and setters go straight to the globals instead
 * of the fields. A few properties go through PropertyChangeEventsHelper.Assign so that
 * PropertyChanging and PropertyChanged listeners hear about the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Drawing;
using Jaltevio.Images.Color;
using Jaltevio.Images;
using Jaltevio.Images.ThreeD;
using Jaltevio.Images.ThreeD.VTK;
using Jaltevio.Images.IO;
using Jaltevio.Windows;
using static Jaltevio.Windows.ViewersView;

namespace Aphelion4.Settings
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show this object as an expandable node whose
    /// child rows are the browsable public properties below.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Images: SettingsCollectionItem, Jaltevio.System.IPropertyChangeEvents, ISettingsCollectionItem, Jaltevio.System.Serialization.Xml.ISerializable
    {
        /// <summary>
        /// Initialize is not called here, so ROIGraphicProperties stays null until ReadXml or Apply
        /// runs.
        /// </summary>
        public Images()
            : base(true, new Jaltevio.System.LIString("Description.Images related settings"), new Jaltevio.System.LIString("Category.Appearance"))
        {
        }

        /// <summary>
        /// Guards Initialize so that the ROI properties collection is built once, even though both
        /// ReadXml and Apply call it.
        /// </summary>
        bool m_initialized = false;
        private void Initialize()
        {
            if (m_initialized)
                return;

            // The ROI collection starts with a single entry: light green lines with a solid fill.
            StandardProperties standardProperties = new StandardProperties();
            standardProperties.LineColor = Color.LightGreen;
            standardProperties.FillStyle = FillStyleEnum.fsSolid;
            m_roiGraphicProperties = new GraphicPropertiesCollection();
            m_roiGraphicProperties.Add(standardProperties);

            m_initialized = true;
        }

        #region MIVTMode

        /// <summary>
        /// Chooses which layout command Apply runs: Custom executes the Custom grid command, Single
        /// executes OnexOne.
        /// </summary>
        public enum MIVTModeEnum
        {
            mivtmSingle,
            mivtmCustom
        }
        /// <summary>
        /// Set only by ReadXml and read only by Apply. WriteXml takes the mode from the Custom
        /// command's Checked state, not from this field.
        /// </summary>
        Images.MIVTModeEnum m_mivtMode = Images.MIVTModeEnum.mivtmSingle;

        #endregion

        #region Events

        /// <summary>
        /// The handler list is created on the first subscription, so a class with no subscribers
        /// keeps a null list.
        /// </summary>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                // Removing before any add does nothing, because the list is still null.
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;

        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

        #endregion

        #region Colors

        /// <summary>
        /// Stores the color space by name; the IColorSpace object is looked up in
        /// Globals.ColorSpaces when the setting is applied.
        /// </summary>
        string m_defaultColorSpace = "BGR";
        [Description("Default color space to use when reading image files")]
        public string DefaultColorSpace
        {
            get { return m_defaultColorSpace; }
            set
            {
                // Null or empty is accepted and later maps the global default to null. Any other
                // name must be a key of Globals.ColorSpaces, or an Exception with a localized
                // message is thrown before any change event fires.
                if (!string.IsNullOrEmpty(value) && !((Jaltevio.System.Collections.Generic.IDictionary<string, IColorSpace>)Jaltevio.Images.Color.Globals.ColorSpaces).ContainsKey(value))
                    throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Invalid color space name '{0}'"), value));
                // Assign receives the property name, the name of the private setter as a string,
                // and both event lists. Renaming SetDefaultColorSpace without updating this string
                // would break the link.
                Jaltevio.System.PropertyChangeEventsHelper.Assign<string>(this, "DefaultColorSpace", "SetDefaultColorSpace", value, m_propertyChanging, m_propertyChanged);
            }
        }
        /// <summary>
        /// Always updates the field. Once applied, it also resolves the name to the IColorSpace
        /// instance and stores it as the library-wide default.
        /// </summary>
        private void SetDefaultColorSpace(string value)
        {
            m_defaultColorSpace = value;
            if (m_applied)
                Jaltevio.Images.Color.Globals.DefaultColorSpace = string.IsNullOrEmpty(m_defaultColorSpace) ? null : ((Jaltevio.System.Collections.Generic.IDictionary<string, IColorSpace>)Jaltevio.Images.Color.Globals.ColorSpaces)[m_defaultColorSpace];
        }

        #endregion

        #region JPEG

        /// <summary>
        /// Kept as a byte; the value reaches the writers only through ApplyJPEGQuality.
        /// </summary>
        byte m_jpegQuality = 100;
        [Description("The quality of the compression when writing to JPEG format (0 = worst, 100 = best)")]
        public byte JPEGQuality
        {
            get { return m_jpegQuality; }
            set { Jaltevio.System.PropertyChangeEventsHelper.Assign<byte>(this, "JPEGQuality", "SetJPEGQuality", value, m_propertyChanging, m_propertyChanged); }
        }
        /// <summary>
        /// After Apply, each change is pushed at once to every JPEG writer found.
        /// </summary>
        private void SetJPEGQuality(byte value)
        {
            m_jpegQuality = value;
            if (m_applied)
                ApplyJPEGQuality();
        }

        #endregion

        #region General

        bool m_fitToWindow = true;
        [Description("Flag indicating whether to fit the image to the window size when the image is displayed")]
        public bool FitToWindow
        {
            get { return m_fitToWindow; }
            set { Jaltevio.System.PropertyChangeEventsHelper.Assign<bool>(this, "FitToWindow", "SetFitToWindow", value, m_propertyChanging, m_propertyChanged); }
        }
        /// <summary>
        /// Once applied, the flag is copied into MultiImageViewTabDragDropHandler.FitToWindow;
        /// before that it waits for Apply(2).
        /// </summary>
        private void SetFitToWindow(bool value)
        {
            m_fitToWindow = value;
            if (m_applied)
            {
                MultiImageViewTabDragDropHandler.FitToWindow = m_fitToWindow;
            }
        }

        /// <summary>
        /// Built by Initialize and exposed read-only. It is hidden from the property grid because
        /// it is a collection, not a simple value.
        /// </summary>
        IGraphicPropertiesCollection m_roiGraphicProperties;
        [Browsable(false)]
        public IGraphicPropertiesCollection ROIGraphicProperties
        {
            get { return m_roiGraphicProperties; }
        }

        Color m_windowBackColor = Color.FromArgb(128, 128, 128);
        [Description("The background color of the image windows")]
        public Color WindowBackColor
        {
            // Once applied, the getter reports the tab's live ItemBackColor. The setter then
            // writes only to the tab, so m_windowBackColor keeps whatever value it had at Apply
            // time.
            get { return m_applied ? Application.MainForm.MultiImageViewTab.ItemBackColor : m_windowBackColor; }
            set
            {
                if (m_applied)
                    Application.MainForm.MultiImageViewTab.ItemBackColor = value;
                else
                    m_windowBackColor = value;
            }
        }

        bool m_useMemorySavingImageView = false;
        [Description("Flag indicating ImageView controls (2D) should try and minimize the amount of memory used")]
        public bool UseMemorySavingImageView
        {
            // Same split as every plain property here: the field before Apply, the library global
            // after. No change events are raised on this path.
            get { return m_applied ? Jaltevio.Images.Globals.UseMemorySavingImageView : m_useMemorySavingImageView; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.Globals.UseMemorySavingImageView = value;
                else
                    m_useMemorySavingImageView = value;
            }
        }

        bool m_useImageBoundsOnly = false;
        [Description("Flag indicating whether the data bounds are computed only on image-like data (as opposed to overlayed objects)")]
        public bool UseImageBoundsOnly
        {
            get { return m_applied ? Jaltevio.Images.Globals.UseImageBoundsOnly : m_useImageBoundsOnly; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.Globals.UseImageBoundsOnly = value;
                else
                    m_useImageBoundsOnly = value;
            }
        }

        bool m_clipImageView = false;
        [Description("Flag indicating whether to clip objects extending beyond image bounds (UseImageBoundsOnly must also be set to true)")]
        public bool ClipImageView
        {
            get { return m_applied ? Jaltevio.Images.Globals.ClipImageView : m_clipImageView; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.Globals.ClipImageView = value;
                else
                    m_clipImageView = value;
            }
        }

        /// <summary>
        /// The default of -1 is passed unchanged to Jaltevio.Images.Globals by Apply(2).
        /// </summary>
        long m_maximumImageSizeInBytes = -1;
        [Description("The maximum size in bytes of an image completely allocated in memory (above this size, a 'multi-resolution tiled image' is created)")]
        public long MaximumImageSizeInBytes
        {
            get { return m_applied ? Jaltevio.Images.Globals.MaximumImageSizeInBytes : m_maximumImageSizeInBytes; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.Globals.MaximumImageSizeInBytes = value;
                else
                    m_maximumImageSizeInBytes = value;
            }
        }

        /// <summary>
        /// Defaults to a 2 by 2 grid of image windows.
        /// </summary>
        int m_mIVTColumnCount = 2;
        [Description("The number of columns of Image Windows")]
        public int MIVTColumnCount
        {
            // Once applied, the getter reads the Custom command's ColumnCount, so a change made
            // through the window's own command is what gets reported and saved.
            get { return m_applied ? Application.MainForm.MultiImageViewTab.Commands.Custom.ColumnCount : m_mIVTColumnCount; }
            set { Jaltevio.System.PropertyChangeEventsHelper.Assign<int>(this, "MIVTColumnCount", "SetMIVTColumnCount", value, m_propertyChanging, m_propertyChanged); }
        }
        private void SetMIVTColumnCount(int value)
        {
            // Clamps to the range 1 to 10. For example, 0 becomes 1, 15 becomes 10, and 4 stays 4.
            m_mIVTColumnCount = Math.Max(1, Math.Min(10, value));
            if (m_applied)
            {
                Application.MainForm.MultiImageViewTab.Commands.Custom.ColumnCount = m_mIVTColumnCount;
            }
        }

        int m_mIVTRowCount = 2;
        [Description("The number of rows of Image Windows")]
        public int MIVTRowCount
        {
            get { return m_applied ? Application.MainForm.MultiImageViewTab.Commands.Custom.RowCount : m_mIVTRowCount; }
            set { Jaltevio.System.PropertyChangeEventsHelper.Assign<int>(this, "MIVTRowCount", "SetMIVTRowCount", value, m_propertyChanging, m_propertyChanged); }
        }
        private void SetMIVTRowCount(int value)
        {
            // Uses the same 1 to 10 clamp as the column count. The clamped value is both stored
            // and, once applied, sent to the Custom command.
            m_mIVTRowCount = Math.Max(1, Math.Min(10, value));
            if (m_applied)
            {
                Application.MainForm.MultiImageViewTab.Commands.Custom.RowCount = m_mIVTRowCount;
            }
        }

        bool m_autoDisplayTwoDImages = true;
        [Description("Flag indicating whether 2D images should be automatically displayed when created in Aphelion")]
        public bool AutoDisplayTwoDImages
        {
            get { return m_autoDisplayTwoDImages; }
            set { m_autoDisplayTwoDImages = value; }
        }

        /// <summary>
        /// Null means the flag is unset. WriteXml then omits the element, and ReadXml leaves it
        /// null when the element is missing.
        /// </summary>
        bool? m_displayThreeDImagesOnOpen = null;
        [Description("Flag indicating whether 3D images should be automatically displayed when the are opened from a file")]
        public bool? DisplayThreeDImagesOnOpen
        {
            get { return m_displayThreeDImagesOnOpen; }
            set { m_displayThreeDImagesOnOpen = value; }
        }

        ThreeDViewerEnum m_defaultThreeDViewer = ThreeDViewerEnum.tdvIsoSurface;
        [Description("The default 3D viewer to create when double-clicking on a 3D image")]
        [TypeConverter(typeof(Jaltevio.System.LocalizedEnumConverter))]
        public ThreeDViewerEnum DefaultThreeDViewer
        {
            get { return m_applied ? MultiImageViewTabDragDropHandler.DefaultThreeDViewer : m_defaultThreeDViewer; }
            set
            {
                if (m_applied)
                    MultiImageViewTabDragDropHandler.DefaultThreeDViewer = value;
                else
                    m_defaultThreeDViewer = value;
            }
        }

        /// <summary>
        /// A single integer stands for all three axes. A value of 2 becomes Coordinates(2, 2, 2).
        /// </summary>
        int m_defaultSubSamplingFactor = 1;
        [Description("The default subsampling factor to use when displaying 3D data")]
        public int DefaultSubSamplingFactor
        {
            // Only the X component of the live factors is read back. Per-axis factors set
            // elsewhere are reported as their X value.
            get { return m_applied ? (int)MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors.X.Value : m_defaultSubSamplingFactor; }
            set
            {
                if (m_applied)
                    MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors = new Coordinates(value, value, value);
                else
                    m_defaultSubSamplingFactor = value;
            }
        }

        [Browsable(false)]
        [Description("The default subsampling factors to use when displaying 3D data")]
        public ICoordinates DefaultSubSamplingFactors
        {
            // Always reads the handler directly, whatever m_applied is, so it does not reflect
            // m_defaultSubSamplingFactor before Apply.
            get { return MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors; }
        }

        /// <summary>
        /// Null is passed through to the handler as is and is saved as an empty element.
        /// </summary>
        double? m_defaultIsoValue = null;
        [Description("The default IsoValue used when created a new IsoSurface viewer")]
        public double? DefaultIsoValue
        {
            get { return m_applied ? MultiImageViewTabDragDropHandler.DefaultIsoValue : m_defaultIsoValue; }
            set
            {
                if (m_applied)
                    MultiImageViewTabDragDropHandler.DefaultIsoValue = value;
                else
                    m_defaultIsoValue = value;
            }
        }

        bool m_useMemorySavingIsoSurface = true;
        [Description("Flag indicating whether to use a memory saving implementation of the IsoSurface viewer")]
        public bool UseMemorySavingIsoSurface
        {
            get { return m_applied ? Jaltevio.Images.ThreeD.VTK.Globals.UseMemorySavingIsoSurface : m_useMemorySavingIsoSurface; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.ThreeD.VTK.Globals.UseMemorySavingIsoSurface = value;
                else
                    m_useMemorySavingIsoSurface = value;
            }
        }

        /// <summary>
        /// 1000 * 1000 * 1000 is computed as int (1,000,000,000, below int.MaxValue) and then
        /// widened to long.
        /// </summary>
        long m_maximumVoxelCount = 1000 * 1000 * 1000;
        [Description("When exceeding this limit, 3D data is automatically sub-sampled (use 0 to set no limit)")]
        public long MaximumVoxelCount
        {
            get { return m_applied ? Jaltevio.Images.ThreeD.VTK.Globals.MaximumVoxelCount : m_maximumVoxelCount; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.ThreeD.VTK.Globals.MaximumVoxelCount = value;
                else
                    m_maximumVoxelCount = value;
            }
        }

        bool m_useDepthPeeling = true;
        [Description("Flag indicating whether to use the depth peeling implementation to render polygons (default is true)")]
        public bool UseDepthPeeling
        {
            get { return m_applied ? Jaltevio.Images.ThreeD.VTK.Globals.UseDepthPeeling : m_useDepthPeeling; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.ThreeD.VTK.Globals.UseDepthPeeling = value;
                else
                    m_useDepthPeeling = value;
            }
        }

        bool m_blinkEnabled = true;
        [Description("Flag indicating whether to enable object blinking when selecting a 3D object")]
        public bool BlinkEnabled
        {
            get { return m_applied ? DefaultValues.BlinkEnabled : m_blinkEnabled; }
            set
            {
                if (m_applied)
                    DefaultValues.BlinkEnabled = value;
                else
                    m_blinkEnabled = value;
            }
        }

        ScrollToSelectionModeEnum m_scrollToSelectionMode = ScrollToSelectionModeEnum.DisplayComplete;
        [Description("Defines the way the image views are scrolled when objects are selected in the grid")]
        public ScrollToSelectionModeEnum ScrollToSelectionMode
        {
            // Once applied, reads the DrawingTool's live mode. The setter goes through Assign, so
            // listeners are told of changes.
            get { return m_applied ? Application.DrawingTool.ScrollToSelectionMode : m_scrollToSelectionMode; }
            set { Jaltevio.System.PropertyChangeEventsHelper.Assign<ScrollToSelectionModeEnum>(this, "ScrollToSelectionMode", "SetScrollToSelectionMode", value, m_propertyChanging, m_propertyChanged); }
        }
        private void SetScrollToSelectionMode(ScrollToSelectionModeEnum value)
        {
            m_scrollToSelectionMode = value;
            if (m_applied)
            {
                Application.DrawingTool.ScrollToSelectionMode = m_scrollToSelectionMode;
            }
        }

        #endregion
        #region ISerializable Members

        /// <summary>
        /// The element order written here is the exact order ReadXml expects; adding a setting
        /// means changing both places in step.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter w)
        {
            w.WriteStartElement("Images");
            // The invariant culture keeps numbers and booleans independent of the user's locale.
            w.WriteElementString("FitToWindow", m_fitToWindow.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // WindowBackColor is read through the property, so after Apply the tab's live color is
            // saved.
            Aphelion4.Helper.WriteXml(w, WindowBackColor, "WindowBackColor");
            w.WriteElementString("MIVTColumnCount", MIVTColumnCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("MIVTRowCount", MIVTRowCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Reads Application.MainForm directly, so MainForm and its MultiImageViewTab must
            // exist when settings are saved.
            w.WriteElementString("MIVTMode", ((Jaltevio.Commands.Command)Application.MainForm.MultiImageViewTab.Commands.Custom).Checked ? MIVTModeEnum.mivtmCustom.ToString() : MIVTModeEnum.mivtmSingle.ToString());
            w.WriteElementString("UseMemorySavingImageView", UseMemorySavingImageView.ToString());
            w.WriteElementString("UseImageBoundsOnly", UseImageBoundsOnly.ToString());
            w.WriteElementString("ClipImageView", ClipImageView.ToString());
            w.WriteElementString("MaximumImageSizeInBytes", MaximumImageSizeInBytes.ToString());

            // Written only when the flag is set, which is why ReadXml checks the element name
            // before reading it.
            if (m_displayThreeDImagesOnOpen != null)
                w.WriteElementString("DisplayThreeDImagesOnOpen", m_displayThreeDImagesOnOpen.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

            w.WriteElementString("DefaultThreeDViewer", DefaultThreeDViewer.ToString());
            w.WriteElementString("UseMemorySavingIsoSurface", UseMemorySavingIsoSurface.ToString());
            w.WriteElementString("DefaultSubSamplingFactor", DefaultSubSamplingFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // A null iso value gives an element with no content. ReadXml turns that empty string
            // back into null.
            w.WriteElementString("DefaultIsoValue", DefaultIsoValue == null ? null : DefaultIsoValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("BlinkEnabled", BlinkEnabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("MaximumVoxelCount", MaximumVoxelCount.ToString());
            w.WriteElementString("DefaultColorSpace", DefaultColorSpace);
            w.WriteElementString("JPEGQuality", JPEGQuality.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("ScrollToSelectionMode", ScrollToSelectionMode.ToString());
            w.WriteElementString("UseDepthPeeling", UseDepthPeeling.ToString());
            w.WriteFullEndElement();
        }

        /// <summary>
        /// Reads elements in the same order WriteXml writes them. Blocks gated by Version skip
        /// settings that a settings file of a lower recorded version does not contain. Checks on
        /// r.Name skip elements that may be absent.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader r)
        {
            // Called first so that ROIGraphicProperties exists even when settings are loaded
            // before Apply.
            Initialize();

            // The reader must be the XmlTextReader type that carries Version and
            // IsDefaultSettings; any other XmlReader makes this cast throw InvalidCastException.
            Version version = ((XmlTextReader)r).Version;

            r.ReadStartElement("Images");
            FitToWindow = bool.Parse(r.ReadElementString("FitToWindow"));
            // Reads straight into the field, bypassing the property, so the color reaches the tab
            // only through Apply(2).
            Aphelion4.Helper.ReadXml(r, out m_windowBackColor, "WindowBackColor");

            // Files below m_version4_1_1 carry no grid or memory settings, so those fields keep
            // their defaults.
            if (version >= Helper.m_version4_1_1)
            {
                MIVTColumnCount = int.Parse(r.ReadElementString("MIVTColumnCount"), System.Globalization.CultureInfo.InvariantCulture);
                MIVTRowCount = int.Parse(r.ReadElementString("MIVTRowCount"), System.Globalization.CultureInfo.InvariantCulture);
                // Parsed into the field only. An unknown name makes Enum.Parse throw
                // ArgumentException.
                m_mivtMode = (MIVTModeEnum)Enum.Parse(typeof(MIVTModeEnum), r.ReadElementString("MIVTMode"));
                UseMemorySavingImageView = bool.Parse(r.ReadElementString("UseMemorySavingImageView"));
                // These three elements are optional within the block. Each is read only when the
                // reader is positioned on it, and otherwise left at its current value.
                if (r.Name == "UseImageBoundsOnly")
                    UseImageBoundsOnly = bool.Parse(r.ReadElementString("UseImageBoundsOnly"));
                if (r.Name == "ClipImageView")
                    ClipImageView = bool.Parse(r.ReadElementString("ClipImageView"));
                if (r.Name == "MaximumImageSizeInBytes")
                    MaximumImageSizeInBytes = long.Parse(r.ReadElementString("MaximumImageSizeInBytes"));
            }

            // Optional in every version. When absent, the reader stays on the next element and the
            // nullable field keeps its value.
            if (r.Name == "DisplayThreeDImagesOnOpen")
            {
                m_displayThreeDImagesOnOpen = bool.Parse(r.ReadElementString("DisplayThreeDImagesOnOpen"));
            }

            // Required in every version. It must be the next element at this point or
            // ReadElementString throws.
            DefaultThreeDViewer = (ThreeDViewerEnum)Enum.Parse(typeof(ThreeDViewerEnum), r.ReadElementString("DefaultThreeDViewer"));

            // Files at or above m_version4_0_9 always contain these three elements, in this order.
            if (version >= Helper.m_version4_0_9)
            {
                UseMemorySavingIsoSurface = bool.Parse(r.ReadElementString("UseMemorySavingIsoSurface"));
                DefaultSubSamplingFactor = int.Parse(r.ReadElementString("DefaultSubSamplingFactor"), System.Globalization.CultureInfo.InvariantCulture);
                // An empty element stands for null, matching how WriteXml saves a missing iso
                // value.
                string isoValue = r.ReadElementString("DefaultIsoValue");
                if (string.IsNullOrEmpty(isoValue))
                {
                    DefaultIsoValue = null;
                }
                else
                {
                    DefaultIsoValue = double.Parse(isoValue, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            // BlinkEnabled is present only from m_version4_0_10 onward.
            if (((XmlTextReader)r).Version >= Helper.m_version4_0_10)
            {
                BlinkEnabled = bool.Parse(r.ReadElementString("BlinkEnabled"));
            }

            // The nameless ReadElementString overload takes whatever element the reader is on; the
            // r.Name check has already confirmed it is MaximumVoxelCount.
            if (r.Name == "MaximumVoxelCount")
                MaximumVoxelCount = long.Parse(r.ReadElementString());

            if (((XmlTextReader)r).Version >= Helper.m_version4_1_0)
            {
                // The element is always consumed to keep the reader aligned, even when its value
                // is ignored below.
                string colorSpace = r.ReadElementString("DefaultColorSpace");
                // The color space is taken from the file only when the reader is loading default
                // settings; otherwise the current value is kept.
                if (((XmlTextReader)r).IsDefaultSettings)
                {
                    if (!string.IsNullOrEmpty(colorSpace) && !((Jaltevio.System.Collections.Generic.IDictionary<string, IColorSpace>)Jaltevio.Images.Color.Globals.ColorSpaces).ContainsKey(colorSpace))
                    {
                        // Replacing an unknown name with "BGR" keeps the DefaultColorSpace setter
                        // from throwing on an unrecognized name from the file.
                        colorSpace = "BGR";
                    }
                    DefaultColorSpace = colorSpace;
                }
            }

            if (((XmlTextReader)r).Version >= Helper.m_version4_1_1)
            {
                JPEGQuality = byte.Parse(r.ReadElementString("JPEGQuality"), System.Globalization.CultureInfo.InvariantCulture);
            }

            // From m_version4_3_0 the scroll mode may appear, but it is read only when present.
            if (((XmlTextReader)r).Version >= Helper.m_version4_3_0)
            {
                if (r.Name == "ScrollToSelectionMode")
                    ScrollToSelectionMode = (ScrollToSelectionModeEnum)Enum.Parse(typeof(ScrollToSelectionModeEnum), r.ReadElementString("ScrollToSelectionMode"));
            }

            // The last optional element; it is read only when the reader is positioned on it.
            if (r.Name == "UseDepthPeeling")
                UseDepthPeeling = bool.Parse(r.ReadElementString("UseDepthPeeling"));

            // Closes the Images element. Any unconsumed element left before it makes this call
            // throw.
            r.ReadEndElement();
        }
        #endregion
        #region ISettingsCollectionItem Members

        /// <summary>
        /// False until Apply(2) completes. It switches most properties from field storage to live
        /// globals.
        /// </summary>
        bool m_applied = false;
        /// <summary>
        /// Only step 2 pushes values. Any other step runs just Initialize, so m_applied stays false
        /// and the setters keep writing to fields.
        /// </summary>
        public void Apply(int step)
        {
            Initialize();

            if (step == 2)
            {
                // Resolves the stored name to an IColorSpace; an empty name clears the global
                // default to null.
                Jaltevio.Images.Color.Globals.DefaultColorSpace = string.IsNullOrEmpty(m_defaultColorSpace) ? null : ((Jaltevio.System.Collections.Generic.IDictionary<string, IColorSpace>)Jaltevio.Images.Color.Globals.ColorSpaces)[m_defaultColorSpace];

                ApplyJPEGQuality();

                // Pushes the window color and the image-library flags from their fields. Values
                // loaded by ReadXml before this point first take effect here.
                Application.MainForm.MultiImageViewTab.ItemBackColor = m_windowBackColor;
                Jaltevio.Images.Globals.UseMemorySavingImageView = m_useMemorySavingImageView;
                Jaltevio.Images.Globals.UseImageBoundsOnly = m_useImageBoundsOnly;
                Jaltevio.Images.Globals.ClipImageView = m_clipImageView;
                Jaltevio.Images.Globals.MaximumImageSizeInBytes = m_maximumImageSizeInBytes;
                MultiImageViewTabDragDropHandler.DefaultThreeDViewer = m_defaultThreeDViewer;
                // Expands the single stored factor into equal X, Y and Z factors.
                MultiImageViewTabDragDropHandler.DefaultSubSamplingFactors = new Coordinates(m_defaultSubSamplingFactor, m_defaultSubSamplingFactor, m_defaultSubSamplingFactor);
                MultiImageViewTabDragDropHandler.DefaultIsoValue = m_defaultIsoValue;
                Jaltevio.Images.ThreeD.VTK.Globals.UseMemorySavingIsoSurface = m_useMemorySavingIsoSurface;
                Jaltevio.Images.ThreeD.VTK.Globals.MaximumVoxelCount = m_maximumVoxelCount;
                Jaltevio.Images.ThreeD.VTK.Globals.UseDepthPeeling = m_useDepthPeeling;
                DefaultValues.BlinkEnabled = m_blinkEnabled;
                // Grid size is set before the layout command runs, so the Custom command uses the
                // stored column and row counts.
                Application.MainForm.MultiImageViewTab.Commands.Custom.ColumnCount = m_mIVTColumnCount;
                Application.MainForm.MultiImageViewTab.Commands.Custom.RowCount = m_mIVTRowCount;
                Application.DrawingTool.ScrollToSelectionMode = m_scrollToSelectionMode;
                MultiImageViewTabDragDropHandler.FitToWindow = m_fitToWindow;

                // Executes the saved layout command: Custom for mivtmCustom, OnexOne for any other
                // mode.
                if (m_mivtMode == MIVTModeEnum.mivtmCustom)
                {
                    ((Jaltevio.Commands.Command)Application.MainForm.MultiImageViewTab.Commands.Custom).Execute();
                }
                else
                {
                    Application.MainForm.MultiImageViewTab.Commands.OnexOne.Execute();
                }

                // Set last, so every field has already been pushed before the properties start
                // reading from and writing to the globals.
                m_applied = true;
            }

        }
        /// <summary>
        /// Returns an empty string. ExpandableObjectConverter shows an object's ToString text
        /// beside its expandable entry, so that entry stays blank.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
        /// <summary>
        /// Only writers found for "jpg" that implement IJPEGWriter get the quality.
        /// </summary>
        private void ApplyJPEGQuality()
        {
            // Asks the writer registry for the writers registered for "jpg" and gives each one the
            // current m_jpegQuality.
            foreach (IBitmapWriter bitmapWriter in Jaltevio.Images.IO.Globals.BitmapWriters.Find("jpg", false))
            {
                // Writers that do not implement IJPEGWriter are skipped, so they keep their own
                // quality.
                if (bitmapWriter is IJPEGWriter)
                {
                    (bitmapWriter as IJPEGWriter).Quality = m_jpegQuality;
                }
            }
        }
        #endregion
    }
}
