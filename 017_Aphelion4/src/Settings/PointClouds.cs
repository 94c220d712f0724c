/*
 * Holds the point-cloud display settings: which viewer to open by default, and the command lines
 * and file extensions for external viewers. The type converter lets these settings be expanded in
 * a property grid, and the Description attributes supply help text there. Only DefaultViewer
 * raises change events, through PropertyChangeEventsHelper. The other four properties assign their
 * fields directly. WriteXml and ReadXml persist DefaultViewer and the two viewer command lines, in
 * a fixed order. The two extension properties keep their field defaults.
 */
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Windows;
using System.ComponentModel;
using System.Xml;
using Image = Jaltevio.Images.Image;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Shows this object as an expandable node in a property grid.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class PointClouds : SettingsCollectionItem, Jaltevio.System.IPropertyChangeEvents, ISettingsCollectionItem, Jaltevio.System.Serialization.Xml.ISerializable
    {
        /// <summary>
        /// Passes true, a localized description key and the Appearance category to the base
        /// settings item.
        /// </summary>
        public PointClouds() 
            : base(true, new LIString("Description.PointClouds related settings"), new LIString("Category.Appearance"))
        {
        }

        #region IPropertyChangeEvents Members

        /// <summary>
        /// The delegate list is created on the first subscription. Removing a handler before any
        /// subscription does nothing.
        /// </summary>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }

        WeakMulticastDelegate m_propertyChanging = null;
        WeakMulticastDelegate m_propertyChanged = null;

        #endregion

        #region Properties

        [Description("The default viewer to create when double-clicking on a point cloud"),
        TypeConverter(typeof(LocalizedEnumConverter))]
        public PointCloudViewerEnum DefaultViewer
        {
            get { return m_defaultViewer; }
            set
            {
                // The setter method is named by the string "SetDefaultViewer", so renaming that
                // method also requires changing this string.
                PropertyChangeEventsHelper.Assign(this, "DefaultViewer", "SetDefaultViewer", value,
                                                  m_propertyChanging, m_propertyChanged);
            }
        }

        [Description("The command line of an external viewer to launch when displaying a point cloud in points mode."
            + " Use $(point_cloud) for the point cloud file name place holder in the command line string.")]
        public string ExternalPointsViewer
        {
            get { return m_externalPointsViewer; }
            // Plain assignment: unlike DefaultViewer, this raises no change events.
            set { m_externalPointsViewer = value; }
        }

        [Description("The command line of an external viewer to launch when displaying a point cloud in mesh mode."
            + " Use $(point_cloud) for the point cloud file name place holder in the command line string.")]
        public string ExternalMeshViewer
        {
            get { return m_externalMeshViewer; }
            set { m_externalMeshViewer = value; }
        }

        [Description("The extension to use when creating the temporary passed to the external viewer.")]
        public string ExternalPointsExtension
        {
            get { return m_externalPointsExtension; }
            set { m_externalPointsExtension = value; }
        }

        [Description("The extension to use when creating the temporary passed to the external viewer.")]
        public string ExternalMeshExtension
        {
            get { return m_externalMeshExtension; }
            set { m_externalMeshExtension = value; }
        }

        #endregion

        #region ISerializable Members

        public void WriteXml(XmlWriter w)
        {
            // Element order must match the order ReadXml reads them in.
            w.WriteStartElement("PointClouds");
            // The enum is written by name, for example "pcvMesh".
            w.WriteElementString("DefaultViewer", DefaultViewer.ToString());
            w.WriteElementString("ExternalPointsViewer", ExternalPointsViewer);
            w.WriteElementString("ExternalMeshViewer", ExternalMeshViewer);
            w.WriteFullEndElement();
        }

        public void ReadXml(XmlReader r)
        {
            // Initialize runs first. After the first call it only returns.
            Initialize();

            r.ReadStartElement("PointClouds");
            // Reads the next element whatever its name. Enum.Parse throws if the text is not a
            // member name of PointCloudViewerEnum.
            DefaultViewer = (PointCloudViewerEnum)System.Enum.Parse(typeof(PointCloudViewerEnum), r.ReadElementString());
            ExternalPointsViewer = r.ReadElementString("ExternalPointsViewer");
            ExternalMeshViewer = r.ReadElementString("ExternalMeshViewer");
            r.ReadEndElement();
        }

        #endregion

        #region SettingsCollectionItem Members

        /// <summary>
        /// Only step 2 does anything. Every other step number is ignored.
        /// </summary>
        public void Apply(int step)
        {
            if (step == 2)
            {
                Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty string, so the collapsed node in a property grid shows no summary text.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// One-time guard. The only work it does is set the flag.
        /// </summary>
        private void Initialize()
        {
            if (m_initialized)
                return;

            m_initialized = true;
        }


        #region Event handlers

        /// <summary>
        /// Stores the value only; any events come from PropertyChangeEventsHelper.Assign.
        /// </summary>
        void SetDefaultViewer(PointCloudViewerEnum value)
        {
            m_defaultViewer = value;
        }

        #endregion

        private bool m_initialized = false;
        /// <summary>
        /// Mesh mode is the default viewer until the settings are read or changed.
        /// </summary>
        private PointCloudViewerEnum m_defaultViewer = PointCloudViewerEnum.pcvMesh;
        /// <summary>
        /// The default points command contains the $(point_cloud) placeholder. The mesh command
        /// defaults to empty.
        /// </summary>
        private string m_externalPointsViewer = "CloudCompare $(point_cloud)";
        private string m_externalMeshViewer = "";
        /// <summary>
        /// Extensions are stored without a leading dot, unlike the formats on the files page.
        /// </summary>
        private string m_externalPointsExtension = "pcd";
        private string m_externalMeshExtension = "stl";
    }
}
