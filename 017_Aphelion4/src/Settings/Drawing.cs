/*
 * Keeps six sets of default drawing properties (standard, arrow, text, point, center, ellipse) as
 * a settings item, saves and loads them as nested XML, and pushes them into the shared
 * DefaultValues objects of each property class. The property objects are created lazily by
 * Initialize, which WriteXml, ReadXml and Apply each call first, so the objects exist whichever of
 * those runs first. Apply(1) copies each value into the static defaults and then repoints the
 * fields to those same shared objects. The two events only keep subscriber lists; no code in this
 * class raises them.
 */
using System.ComponentModel;
using System.Xml;

using Jaltevio.Drawing;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Defines how graphic objects (plot items) should be drawn.
    /// </summary>
    [
    TypeConverter(typeof(ExpandableObjectConverter))
    ]
    public class Drawing : SettingsCollectionItem, Jaltevio.System.IPropertyChangeEvents, ISettingsCollectionItem, 
        Jaltevio.System.Serialization.Xml.ISerializable
    {
        #region Public methods and properties

        /// <summary>
        /// Passes true plus a localized description key and category key to the base settings item;
        /// the property objects are not created here but on the first call to Initialize.
        /// </summary>
        public Drawing()
            : base(true, new Jaltevio.System.LIString("Description.Define how graphic objects (shapes) should be drawn"), new Jaltevio.System.LIString("Category.Appearance"))
        {
        }

        /// <summary>
        /// Returns an empty string, so any place that shows this object as text, such as the
        /// collapsed row of an expandable property grid entry, shows nothing instead of the type
        /// name.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The delegate list is created only on the first subscription, so an object nobody
                // listens to holds no list.
                if (m_propertyChanging == null)
                    m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                // Removing a handler before any handler was added finds a null list and does
                // nothing.
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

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

        /// <summary>
        /// Until WriteXml, ReadXml or Apply has run, this getter and the other five return null,
        /// because Initialize has not created the objects yet.
        /// </summary>
        [Description("Default graphic properties applied when displaying shapes")]
        public IStandardProperties DefaultStandardProperties
        {
            get { return m_standardProperties; }
        }

        [Description("Default properties applied when displaying lines with arrows")]
        public IArrowProperties DefaultArrowProperties
        {
            get { return m_arrowProperties; }
        }

        [Description("Default properties applied when displaying text")]
        public ITextProperties DefaultTextProperties
        {
            get { return m_textProperties; }
        }

        [Description("Default properties applied when displaying points")]
        public IPointProperties DefaultPointProperties
        {
            get { return m_pointProperties; }
        }

        [Description("Default properties applied when displaying shapes centers")]
        public ICenterProperties DefaultCenterProperties
        {
            get { return m_centerProperties; }
        }

        [Description("Default properties applied when displaying ellipses or circles")]
        public IEllipseProperties DefaultEllipseProperties
        {
            get { return m_ellipseProperties; }
        }

        #region ISerializable implementation

        /// <summary>
        /// Elements are written in the fixed order standard, arrow, point, text, center, ellipse;
        /// ReadXml expects the same order, so a change here must be matched there. Each wrapper is
        /// closed with WriteFullEndElement, which always writes an explicit end tag even when the
        /// content is empty.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            Initialize();

            w.WriteStartElement("Drawing");

            w.WriteStartElement("DefaultStandardProperties");
            ((DefaultStandardProperties as Jaltevio.System.Serialization.Xml.ISerializable)).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultArrowProperties");
            ((DefaultArrowProperties as Jaltevio.System.Serialization.Xml.ISerializable)).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultPointProperties");
            ((DefaultPointProperties as Jaltevio.System.Serialization.Xml.ISerializable)).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultTextProperties");
            ((DefaultTextProperties as Jaltevio.System.Serialization.Xml.ISerializable)).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultCenterProperties");
            ((DefaultCenterProperties as Jaltevio.System.Serialization.Xml.ISerializable)).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultEllipseProperties");
            ((DefaultEllipseProperties as Jaltevio.System.Serialization.Xml.ISerializable)).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteFullEndElement();
        }

        /// <summary>
        /// Calling Initialize first means that optional elements missing from the file leave the
        /// object defaults in place; because Initialize returns early once it has run, a second
        /// read fills the existing objects instead of fresh ones.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            Initialize();

            r.ReadStartElement("Drawing");

            // The first four wrappers are read unconditionally; ReadStartElement throws an
            // XmlException if the current element has another name, so these four must appear in
            // the written order.
            r.ReadStartElement("DefaultStandardProperties");
            ((DefaultStandardProperties as Jaltevio.System.Serialization.Xml.ISerializable)).ReadXml(r);
            r.ReadEndElement();

            r.ReadStartElement("DefaultArrowProperties");
            ((DefaultArrowProperties as Jaltevio.System.Serialization.Xml.ISerializable)).ReadXml(r);
            r.ReadEndElement();

            r.ReadStartElement("DefaultPointProperties");
            ((DefaultPointProperties as Jaltevio.System.Serialization.Xml.ISerializable)).ReadXml(r);
            r.ReadEndElement();

            r.ReadStartElement("DefaultTextProperties");
            ((DefaultTextProperties as Jaltevio.System.Serialization.Xml.ISerializable)).ReadXml(r);
            r.ReadEndElement();

            // The center settings are accepted under either element name, DefaultCircleProperties
            // or DefaultCenterProperties, and both load into the same center object; if neither
            // name is at the reader, nothing is read and the values from Initialize stay.
            if (r.Name == "DefaultCircleProperties")
            {
                r.ReadStartElement("DefaultCircleProperties");
                ((DefaultCenterProperties as Jaltevio.System.Serialization.Xml.ISerializable)).ReadXml(r);
                r.ReadEndElement();
            }
            else if (r.Name == "DefaultCenterProperties")
            {
                r.ReadStartElement("DefaultCenterProperties");
                ((DefaultCenterProperties as Jaltevio.System.Serialization.Xml.ISerializable)).ReadXml(r);
                r.ReadEndElement();
            }

            // The ellipse wrapper is optional: a file whose Drawing element ends after the center
            // block still loads, keeping the ellipse defaults from Initialize.
            if (r.Name == "DefaultEllipseProperties")
            {
                r.ReadStartElement("DefaultEllipseProperties");
                ((DefaultEllipseProperties as Jaltevio.System.Serialization.Xml.ISerializable)).ReadXml(r);
                r.ReadEndElement();
            }

            // Closes the outer Drawing element, so the reader ends positioned after it.
            r.ReadEndElement();
        }

        #endregion

        #region ISettingsCollectionItem implementation

        //
        // Performs the post-settings load tasks required to establish the changes in memory. It is
        // the responsibility of the performer to check that the step is valid!
        //
        public void Apply(int step)
        {
            // Only step 1 does anything; any other step number leaves both the settings and the
            // shared defaults unchanged.
            if (step == 1)
            {
                // Ensures the six source objects exist even when Apply runs without a prior
                // ReadXml; in that case the values copied are the fresh ones from Initialize,
                // including the hidden center marker.
                Initialize();

                // Order of assignments is VERY important!
                //
                StandardProperties.DefaultValues.Visible = m_standardProperties.Visible;
                StandardProperties.DefaultValues.LineStyle = m_standardProperties.LineStyle;
                StandardProperties.DefaultValues.LineColor = m_standardProperties.LineColor;
                StandardProperties.DefaultValues.LineWidth = m_standardProperties.LineWidth;
                StandardProperties.DefaultValues.FillStyle = m_standardProperties.FillStyle;
                StandardProperties.DefaultValues.FillColor = m_standardProperties.FillColor;
                StandardProperties.DefaultValues.HatchStyle = m_standardProperties.HatchStyle;
                StandardProperties.DefaultValues.BackMode = m_standardProperties.BackMode;
                StandardProperties.DefaultValues.BackColor = m_standardProperties.BackColor;
                StandardProperties.DefaultValues.RasterOp = m_standardProperties.RasterOp;

                ArrowProperties.DefaultValues.StartStyle = m_arrowProperties.StartStyle;
                ArrowProperties.DefaultValues.EndStyle = m_arrowProperties.EndStyle;
                ArrowProperties.DefaultValues.StartSize = m_arrowProperties.StartSize;
                ArrowProperties.DefaultValues.EndSize = m_arrowProperties.EndSize;
                ArrowProperties.DefaultValues.ProportionalSize = m_arrowProperties.ProportionalSize;
                ArrowProperties.DefaultValues.Proportion = m_arrowProperties.Proportion;
                ArrowProperties.DefaultValues.AutoScale = m_arrowProperties.AutoScale;

                // Only the font and the auto scale flag of the text settings reach the shared
                // defaults.
                TextProperties.DefaultValues.Font = m_textProperties.Font;
                TextProperties.DefaultValues.AutoScale = m_textProperties.AutoScale;

                PointProperties.DefaultValues.Symbol = m_pointProperties.Symbol;
                PointProperties.DefaultValues.Size = m_pointProperties.Size;
                PointProperties.DefaultValues.InnerSize = m_pointProperties.InnerSize;
                PointProperties.DefaultValues.AutoScale = m_pointProperties.AutoScale;

                CenterProperties.DefaultValues.CenterVisible = m_centerProperties.CenterVisible;
                CenterProperties.DefaultValues.Symbol = m_centerProperties.Symbol;
                CenterProperties.DefaultValues.Size = m_centerProperties.Size;
                CenterProperties.DefaultValues.InnerSize = m_centerProperties.InnerSize;
                CenterProperties.DefaultValues.AutoScale = m_centerProperties.AutoScale;
                CenterProperties.DefaultValues.ApplyToLines = m_centerProperties.ApplyToLines;

                // Only the arc drawing style is copied for ellipses.
                EllipseProperties.DefaultValues.ArcDrawingStyle = m_ellipseProperties.ArcDrawingStyle;

                // Update settings
                m_standardProperties = StandardProperties.DefaultValues;
                // From here on the settings fields point at the shared default objects, so later
                // edits through these properties change the application-wide defaults at once.
                m_arrowProperties = ArrowProperties.DefaultValues;
                m_textProperties = TextProperties.DefaultValues;
                m_pointProperties = PointProperties.DefaultValues;
                m_centerProperties = CenterProperties.DefaultValues;
                m_ellipseProperties = EllipseProperties.DefaultValues;
            }
        }

        #endregion

        #endregion

        #region Private properties & methods

        /// <summary>
        /// Creates the six property objects once; the m_initialized guard keeps values loaded by
        /// ReadXml from being replaced when WriteXml or Apply later calls this again.
        /// </summary>
        private void Initialize()
        {
            if (m_initialized)
                return;

            m_standardProperties = new StandardProperties();
            m_arrowProperties = new ArrowProperties();
            m_textProperties = new TextProperties();
            m_pointProperties = new PointProperties();
            m_centerProperties = new CenterProperties();
            m_ellipseProperties = new EllipseProperties();

            // New settings start with center markers hidden; Apply(1) copies this into
            // CenterProperties.DefaultValues unless ReadXml has replaced it.
            m_centerProperties.CenterVisible = false;

            m_initialized = true;
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Set only by Initialize and never cleared, so the property objects are created at most
        /// once per instance.
        /// </summary>
        bool m_initialized = false;

        private IStandardProperties m_standardProperties;
        private IArrowProperties m_arrowProperties;
        private ITextProperties m_textProperties;
        private IPointProperties m_pointProperties;
        private ICenterProperties m_centerProperties;
        private IEllipseProperties m_ellipseProperties;

        private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

        #endregion
    }
}
