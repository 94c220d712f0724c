/*
 * Holds the settings for object extraction: the color space, the display opacity and color for
 * assisted extraction, pixel connectivity, hole filling, seed options, color estimation at seeds,
 * region growing options and the region limit for morphological partition. Every setter goes
 * through PropertyChangeEventsHelper.Assign, naming the target member as a string and passing both
 * weak event lists; some setters validate or clamp the value first. The region limit is also
 * pushed into the ObjectExtraction activity's partition tool, both when it is set and on Apply
 * step 2. WriteXml and ReadXml persist the values in one fixed element order, and ReadXml also
 * accepts a legacy name for connectivity.
 */
using Jaltevio.Images.Color.Segmentation;
using System;
using System.ComponentModel;
using System.Xml;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Images.Color;
using Jaltevio.System;
using Jaltevio;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Settings for the Object Extraction activity
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ObjectExtraction : SettingsCollectionItem,
                                    IPropertyChangeEvents,
                                    ISerializable
    {
        /// <summary>
        /// Members are persisted in XML by name, so renaming one stops existing settings files from
        /// loading; Enum.Parse also accepts the stated numbers.
        /// </summary>
        public enum ConnectivityEnum
        {
            /// <summary>
            /// Square connectivity using a 4-neighbourhood
            /// </summary>
            pngSquare4 = 513,
            /// <summary>
            /// Square connectivity using an 8-neighbourhood
            /// </summary>
            pngSquare8 = 514,
        }

        /// <summary>
        /// Gives the base class the localized description and category keys for this item.
        /// </summary>
        public ObjectExtraction() :
            base(true,
	             new LIString("Description.Define the behavior of the Object Extraction task"),
                new LIString("Category.Behavior"))
        { }

        #region IPropertyChangeEvents Members

        // PropertyChanging event, raised as soon as the value is changed.
        private WeakMulticastDelegate m_propertyChanging;

        /// <summary>
        /// Created on the first subscription; a removal with no prior subscription is ignored.
        /// Every setter hands this list to Assign, even while it is still null.
        /// </summary>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                {
                    m_propertyChanging = new WeakMulticastDelegate();
                }
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                {
                    m_propertyChanging.Remove(value);
                }
            }
        }

        // PropertyChanged event, raised as soon as the class is flagged as changed.
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// Uses the same lazy creation as PropertyChanging, kept in its own list.
        /// </summary>
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                {
                    m_propertyChanged = new WeakMulticastDelegate();
                }
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                {
                    m_propertyChanged.Remove(value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Defaults to BGR, unlike the RGB default of the importation settings.
        /// </summary>
        string m_colorSpace = "BGR";
        [Description("Default color space to use when extracting objects")]
        public string ColorSpace
        {
            get { return m_colorSpace; }
            set 
            {
                // Null or empty is accepted without a check. Any other name must be a key of
                // Globals.ColorSpaces, or a plain Exception with a localized message is thrown and
                // the stored value stays unchanged.
                if (!String.IsNullOrEmpty(value) && !Globals.ColorSpaces.ContainsKey(value))
                {
                    throw new Exception(String.Format(Jaltevio.Library.LocalizedString("Invalid color space name '{0}'"), value));
                }
                // The field is named by a string literal, so renaming m_colorSpace means updating
                // this literal too; the same holds for every Assign call in this class.
                PropertyChangeEventsHelper.Assign(this, "ColorSpace", "m_colorSpace", value, m_propertyChanging, m_propertyChanged); 
            }
        }

        /// <summary>
        /// Stored without a range check, so values outside 0 to 1 are kept as given.
        /// </summary>
        double m_opacity = 0.5;
        [Description("Default opacity value to use when performing user assisted object extraction")]
        public double Opacity
        {
            get { return m_opacity; }
            set { PropertyChangeEventsHelper.Assign(this, "Opacity", "m_opacity", value, m_propertyChanging, m_propertyChanged); }
        }

        System.Drawing.Color m_transparentColor = System.Drawing.Color.Red;
        [Description("Default color used to display the extracted objects when performing user assisted object extraction")]
        public System.Drawing.Color TransparentColor
        {
            get { return m_transparentColor; }
            set { PropertyChangeEventsHelper.Assign(this, "TransparentColor", "m_transparentColor", value, m_propertyChanging, m_propertyChanged); }
        }

        ConnectivityEnum m_connectivity = ConnectivityEnum.pngSquare8;
        [Description("Connectivity used when extracting objects")]
        [TypeConverter(typeof(Jaltevio.System.LocalizedEnumConverter))]
        public ConnectivityEnum Connectivity
        {
            get { return m_connectivity; }
            set { PropertyChangeEventsHelper.Assign(this, "Connectivity", "m_connectivity", value, m_propertyChanging, m_propertyChanged); }
        }

        bool m_fillHoles = false;
        [Description("Flag indicating whether holes should be automatically filled when performing user assisted object extraction")]
        public bool FillHoles
        {
            get { return m_fillHoles; }
            set { PropertyChangeEventsHelper.Assign(this, "FillHoles", "m_fillHoles", value, m_propertyChanging, m_propertyChanged); }
        }

        bool m_connectedToSeedsOnly = false;
        [Description("Flag indicating whether to keep only the objects connected to the seeds when performing user assisted object extraction")]
        public bool ConnectedToSeedsOnly
        {
            get { return m_connectedToSeedsOnly; }
            set { PropertyChangeEventsHelper.Assign(this, "ConnectedToSeedsOnly", "m_connectedToSeedsOnly", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value.
        /// </summary>
        ColorEstimationMethodEnum m_colorEstimationMethod;
        [Description("Method used to estimate the color at the seed location when performing user assisted object extraction")]
        [TypeConverter(typeof(Jaltevio.System.LocalizedEnumConverter))]
        public ColorEstimationMethodEnum ColorEstimationMethod
        {
            get { return m_colorEstimationMethod; }
            set { PropertyChangeEventsHelper.Assign(this, "ColorEstimationMethod", "m_colorEstimationMethod", value, m_propertyChanging, m_propertyChanged); }
        }

        int m_colorEstimationWindowSize = 1;
        [Description("Size of the window used to estimate the color at the seed location when performing user assisted object extraction")]
        public int ColorEstimationWindowSize
        {
            get { return m_colorEstimationWindowSize; }
            set 
            {
                // Clamped to at least 1 before assignment: 0 or -3 become 1, and larger values
                // pass unchanged.
                value = Math.Max(value, 1);
                PropertyChangeEventsHelper.Assign(this, "ColorEstimationWindowSize", "m_colorEstimationWindowSize", value, m_propertyChanging, m_propertyChanged); 
            }
        }

        int m_regionGrowingSeedSize = 3;
        [Description("Size of the seeds when performing Region Growing user assisted object extraction")]
        public int RegionGrowingSeedSize
        {
            get { return m_regionGrowingSeedSize; }
            set 
            {
                // Same lower bound of 1 as the estimation window; the default seed size is 3.
                value = Math.Max(value, 1);
                PropertyChangeEventsHelper.Assign(this, "RegionGrowingSeedSize", "m_regionGrowingSeedSize", value, m_propertyChanging, m_propertyChanged);
            }
        }

        bool m_regionGrowingSeedsVisible = true;
        [Description("Flag indicating whether seeds should be displayed when performing Region Growing user assisted object extraction")]
        public bool RegionGrowingSeedsVisible
        {
            get { return m_regionGrowingSeedsVisible; }
            set { PropertyChangeEventsHelper.Assign(this, "RegionGrowingSeedsVisible", "m_regionGrowingSeedsVisible", value, m_propertyChanging, m_propertyChanged); }
        }

        bool m_regionGrowingAdaptiveColors;
        [Description("Flag indicating whether to use the adaptive colors method when performing Region Growing user assisted object extraction")]
        public bool RegionGrowingAdaptiveColors
        {
            get { return m_regionGrowingAdaptiveColors; }
            set { PropertyChangeEventsHelper.Assign(this, "RegionGrowingAdaptiveColors", "m_regionGrowingAdaptiveColors", value, m_propertyChanging, m_propertyChanged); }
        }

        int m_partitionMaximumRegionCount = 1000;
        public int PartitionMaximumRegionCount
        {
            get { return m_partitionMaximumRegionCount; }
            // Names the method SetPartitionMaximumRegionCount rather than a field, so the clamping
            // and the activity update for this value live in that method.
            set { PropertyChangeEventsHelper.Assign(this, "PartitionMaximumRegionCount", "SetPartitionMaximumRegionCount", value, m_propertyChanging, m_propertyChanged); }
        }

        private void SetPartitionMaximumRegionCount(int value)
        {
            // Clamps to at least 1, so 0 becomes 1. It then copies the stored value into the
            // partition tool of the ObjectExtraction activity if one is found; if there is no such
            // activity, only the setting changes.
            m_partitionMaximumRegionCount = Math.Max(1, value);
            Activities.ObjectExtraction activity = Application.Activities.Find<Activities.ObjectExtraction>();
            if (activity != null)
            {
                activity.FilteringSegmentationOptionsView.ColorSegmentationView.MorphologicalPartitionToolView.MaximumRegionCount = m_partitionMaximumRegionCount;
            }
        }

        /// <summary>
        /// Writes one element per setting in the order ReadXml expects; TransparentColor goes
        /// through Helper.WriteXml in that helper's own format. A null ColorSpace is written as an
        /// empty element, which reads back as an empty string that the setter accepts.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("ObjectExtraction");
            w.WriteElementString("ColorSpace", this.ColorSpace);
            w.WriteElementString("Opacity", m_opacity.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Helper.WriteXml(w, this.TransparentColor, "TransparentColor");
            // Enums are written by member name, for example pngSquare8, and parsed back by name.
            w.WriteElementString("Connectivity", m_connectivity.ToString());
            w.WriteElementString("FillHoles", m_fillHoles.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("ConnectedToSeedsOnly", m_connectedToSeedsOnly.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("ColorEstimationMethod", m_colorEstimationMethod.ToString());
            w.WriteElementString("ColorEstimationWindowSize", m_colorEstimationWindowSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("RegionGrowingSeedSize", m_regionGrowingSeedSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("RegionGrowingSeedsVisible", m_regionGrowingSeedsVisible.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("RegionGrowingAdaptiveColors", m_regionGrowingAdaptiveColors.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("PartitionMaximumRegionCount", m_partitionMaximumRegionCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }

        public void ReadXml(XmlReader r)
        {
            r.ReadStartElement("ObjectExtraction");
            // Values are assigned through the properties, so validation, clamping and the Assign
            // calls all run during loading; a saved ColorSpace that is not a known name throws
            // here and stops the load.
            this.ColorSpace = r.ReadElementString("ColorSpace");
            this.Opacity = double.Parse(r.ReadElementString("Opacity"), System.Globalization.CultureInfo.InvariantCulture);
            // The color is read straight into the field through an out argument, so unlike the
            // other values it bypasses Assign.
            Helper.ReadXml(r, out m_transparentColor, "TransparentColor");  
            // Older files name this element ConnectivityGraph. Both names are checked in turn, so
            // if both appear the later one wins, and if neither appears Connectivity keeps its
            // current value.
            if (r.Name == "ConnectivityGraph") // Keep compatibility with older versions of the software
            {
                this.Connectivity = (ConnectivityEnum)Enum.Parse(typeof(ConnectivityEnum), r.ReadElementString("ConnectivityGraph"));
            }
            if (r.Name == "Connectivity")
            {
                this.Connectivity = (ConnectivityEnum)Enum.Parse(typeof(ConnectivityEnum), r.ReadElementString("Connectivity"));
            }
            this.FillHoles = bool.Parse(r.ReadElementString("FillHoles"));
            this.ConnectedToSeedsOnly = bool.Parse(r.ReadElementString("ConnectedToSeedsOnly"));
            this.ColorEstimationMethod = (ColorEstimationMethodEnum)Enum.Parse(typeof(ColorEstimationMethodEnum), r.ReadElementString("ColorEstimationMethod"));
            // A saved 0 is raised to 1 by the setter, so the value held after loading can differ
            // from the file.
            this.ColorEstimationWindowSize = int.Parse(r.ReadElementString("ColorEstimationWindowSize"), System.Globalization.CultureInfo.InvariantCulture);
            this.RegionGrowingSeedSize = int.Parse(r.ReadElementString("RegionGrowingSeedSize"), System.Globalization.CultureInfo.InvariantCulture);
            this.RegionGrowingSeedsVisible = bool.Parse(r.ReadElementString("RegionGrowingSeedsVisible"));
            this.RegionGrowingAdaptiveColors = bool.Parse(r.ReadElementString("RegionGrowingAdaptiveColors"));
            // Goes through the setter and so through SetPartitionMaximumRegionCount, the same
            // route as a change made in code.
            this.PartitionMaximumRegionCount = int.Parse(r.ReadElementString("PartitionMaximumRegionCount"), System.Globalization.CultureInfo.InvariantCulture);
            r.ReadEndElement();
        }

        /// <summary>
        /// Only step 2 does anything. It pushes the stored region limit into the ObjectExtraction
        /// activity's partition tool again, when that activity exists; other step numbers are
        /// ignored.
        /// </summary>
        public void Apply(int step)
        {
            switch (step)
            {
                case 2:
                    Activities.ObjectExtraction activity = Application.Activities.Find<Activities.ObjectExtraction>();
                    if (activity != null)
                    {
                        activity.FilteringSegmentationOptionsView.ColorSegmentationView.MorphologicalPartitionToolView.MaximumRegionCount = m_partitionMaximumRegionCount;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns an empty string, as Importation does, so the expandable row shows no summary
        /// text.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }
}
