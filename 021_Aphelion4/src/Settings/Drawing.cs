/*
 * Keeps default drawing styles for shapes in six property sets (standard, arrow, text, point,
 * center and ellipse). It reads and writes them as XML, and on Apply(1) copies them into the
 * shared DefaultValues of each Jaltevio.Drawing property class. ReadXml, WriteXml and Apply all
 * call Initialize first, so whichever runs first creates fresh sets and the others reuse them.
 * After Apply, the fields point at the shared DefaultValues objects, so later grid edits and saves
 * act on those objects. Reading also accepts an older circle element in place of the center
 * element, and a missing ellipse element.
 */
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.Drawing;
using System.Drawing;
using System.Xml;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Default drawing styles for shapes, shown expandable in a property grid. The property sets
    /// stay null until Initialize runs from ReadXml, WriteXml or Apply.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Drawing : SettingsCollectionItem, IPropertyChangeEvents
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Drawing()
            : base(true, new LIString("Description.Define how graphic objects (shapes) should be drawn"), new LIString("Category.Appearance"))
        {
        }


        /// <summary>
        /// Created on the first subscription; handlers are kept in a WeakMulticastDelegate rather
        /// than in a normal event field.
        /// </summary>
        WeakMulticastDelegate m_propertyChanging;
        public event PropertyChangingEventHandler PropertyChanging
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

        /// <summary>
        /// Same lazy creation as the changing event, kept separately so each event has its own
        /// handler list.
        /// </summary>
        WeakMulticastDelegate m_propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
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


        #region Graphics

        /// <summary>
        /// The property has no setter, so the grid can edit the members of the set, but only
        /// Initialize or Apply replaces the set itself.
        /// </summary>
        IStandardProperties m_standardProperties;
        [System.ComponentModel.Description("Default graphic properties applied when displaying shapes")]
        public IStandardProperties DefaultStandardProperties { get { return m_standardProperties; } }

        IArrowProperties m_arrowProperties;
        [System.ComponentModel.Description("Default properties applied when displaying lines with arrows")]
        public IArrowProperties DefaultArrowProperties { get { return m_arrowProperties; } }

        ITextProperties m_textProperties;
        [System.ComponentModel.Description("Default properties applied when displaying text")]
        public ITextProperties DefaultTextProperties { get { return m_textProperties; } }

        IPointProperties m_pointProperties;
        [System.ComponentModel.Description("Default properties applied when displaying points")]
        public IPointProperties DefaultPointProperties { get { return m_pointProperties; } }

        ICenterProperties m_centerProperties;
        [System.ComponentModel.Description("Default properties applied when displaying shapes centers")]
        public ICenterProperties DefaultCenterProperties { get { return m_centerProperties; } }

        IEllipseProperties m_ellipseProperties;
        [System.ComponentModel.Description("Default properties applied when displaying ellipses or circles")]
        public IEllipseProperties DefaultEllipseProperties { get { return m_ellipseProperties; } }

        #endregion


        #region ISerializable

        /// <summary>
        /// Guards Initialize so the sets are created once. This keeps later calls from undoing the
        /// shared objects assigned by Apply.
        /// </summary>
        bool m_initialized = false;
        //----------------------------------------------------------------------
        public override string ToString()
        {
            // An empty string keeps this item's collapsed row in the property grid blank, because
            // ExpandableObjectConverter shows the ToString text there.
            return "";
        }
        //----------------------------------------------------------------------
        public void WriteXml(XmlWriter w)
        {
            // Makes sure the sets exist, so saving before any read or Apply writes the built-in
            // defaults.
            Initialize();

            w.WriteStartElement("Drawing");

            // Each set writes its own content inside a wrapper element named after the property.
            // The order standard, arrow, point, text, center, ellipse must match what ReadXml
            // expects.
            w.WriteStartElement("DefaultStandardProperties");
            (DefaultStandardProperties as ISerializable).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultArrowProperties");
            (DefaultArrowProperties as ISerializable).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultPointProperties");
            (DefaultPointProperties as ISerializable).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultTextProperties");
            (DefaultTextProperties as ISerializable).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultCenterProperties");
            (DefaultCenterProperties as ISerializable).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteStartElement("DefaultEllipseProperties");
            (DefaultEllipseProperties as ISerializable).WriteXml(w);
            w.WriteFullEndElement();

            w.WriteFullEndElement();
        }

        public void ReadXml(XmlReader r)
        {
            // Fresh sets are created before reading, so any set a file lacks (center or ellipse)
            // keeps those defaults, with CenterVisible false.
            Initialize();
            r.ReadStartElement("Drawing");

            // The first four wrappers are required and read in a fixed order. If the next element
            // has a different name, ReadStartElement throws.
            r.ReadStartElement("DefaultStandardProperties");
            (DefaultStandardProperties as ISerializable).ReadXml(r);
            r.ReadEndElement();

            r.ReadStartElement("DefaultArrowProperties");
            (DefaultArrowProperties as ISerializable).ReadXml(r);
            r.ReadEndElement();

            r.ReadStartElement("DefaultPointProperties");
            (DefaultPointProperties as ISerializable).ReadXml(r);
            r.ReadEndElement();

            r.ReadStartElement("DefaultTextProperties");
            (DefaultTextProperties as ISerializable).ReadXml(r);
            r.ReadEndElement();

            // Whichever of the two names comes next is read into the center properties. If neither
            // appears, nothing is read and the center defaults remain.
            if (r.Name == "DefaultCircleProperties")
            {
                // Prior to 4.1.4, circle were simple ellipses. From 4.1.4, circle contains the center and have it own properties
                r.ReadStartElement("DefaultCircleProperties");
                (DefaultCenterProperties as ISerializable).ReadXml(r);
                r.ReadEndElement();
            }
            else if (r.Name == "DefaultCenterProperties")
            {
                r.ReadStartElement("DefaultCenterProperties");
                (DefaultCenterProperties as ISerializable).ReadXml(r);
                r.ReadEndElement();
            }

            // Optional: a file without this element keeps the EllipseProperties created by
            // Initialize.
            if (r.Name == "DefaultEllipseProperties")
            {
                r.ReadStartElement("DefaultEllipseProperties");
                (DefaultEllipseProperties as ISerializable).ReadXml(r);
                r.ReadEndElement();
            }

            // Closes the Drawing element; the optional branches above must have consumed
            // everything before it.
            r.ReadEndElement();
        }

        #endregion


        #region IApply

        /// <summary>
        /// Only step 1 acts; every other step number is ignored.
        /// </summary>
        public void Apply(int step)
        {
            if (step == 1)
            {
                // Covers an Apply with no earlier ReadXml, in which case the built-in defaults,
                // with the center hidden, are pushed.
                Initialize();

                // Copy the locally stored values into the target object. Al values are listed explicitly to remain obvious and allow
                // future changes to the property sets
                // StandardProperties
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

                // ArrowProperties
                ArrowProperties.DefaultValues.StartStyle = m_arrowProperties.StartStyle;
                ArrowProperties.DefaultValues.EndStyle = m_arrowProperties.EndStyle;
                ArrowProperties.DefaultValues.StartSize = m_arrowProperties.StartSize;
                ArrowProperties.DefaultValues.EndSize = m_arrowProperties.EndSize;
                ArrowProperties.DefaultValues.ProportionalSize = m_arrowProperties.ProportionalSize;
                ArrowProperties.DefaultValues.Proportion = m_arrowProperties.Proportion;
                ArrowProperties.DefaultValues.AutoScale = m_arrowProperties.AutoScale;

                // TextProperties
                TextProperties.DefaultValues.Font = m_textProperties.Font;
                // Only Font and AutoScale are copied for text; any other member of the text set is
                // left unchanged in the defaults.
                TextProperties.DefaultValues.AutoScale = m_textProperties.AutoScale;

                // PointProperties
                PointProperties.DefaultValues.Symbol = m_pointProperties.Symbol;
                PointProperties.DefaultValues.Size = m_pointProperties.Size;
                PointProperties.DefaultValues.InnerSize = m_pointProperties.InnerSize;
                PointProperties.DefaultValues.AutoScale = m_pointProperties.AutoScale;

                // CenterProperties
                CenterProperties.DefaultValues.CenterVisible = m_centerProperties.CenterVisible;
                CenterProperties.DefaultValues.Symbol = m_centerProperties.Symbol;
                CenterProperties.DefaultValues.Size = m_centerProperties.Size;
                CenterProperties.DefaultValues.InnerSize = m_centerProperties.InnerSize;
                CenterProperties.DefaultValues.AutoScale = m_centerProperties.AutoScale;
                CenterProperties.DefaultValues.ApplyToLines = m_centerProperties.ApplyToLines;

                // EllipseProperties
                EllipseProperties.DefaultValues.ArcDrawingStyle = m_ellipseProperties.ArcDrawingStyle;

                // Re-assign the default property sets to the local variables in case that the DefaultValues
                // created a new object. In Aphelion 3 this was not the case because the default property sets
                // were marked as protected, thus preventing sharing of the corresponding property (something
                // that Aphelion 4 avoids
                m_standardProperties = StandardProperties.DefaultValues;
                // From here on, the fields and the objects DefaultValues returned are the same
                // instances. Grid edits therefore change those objects directly, WriteXml saves
                // them, and a second Apply copies each object onto itself.
                m_arrowProperties = Jaltevio.Drawing.ArrowProperties.DefaultValues;
                m_textProperties = Jaltevio.Drawing.TextProperties.DefaultValues;
                m_pointProperties = Jaltevio.Drawing.PointProperties.DefaultValues;
                m_centerProperties = Jaltevio.Drawing.CenterProperties.DefaultValues;
                m_ellipseProperties = Jaltevio.Drawing.EllipseProperties.DefaultValues;
            }
        }

        #endregion


        #region Private fuctions

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // Runs only once per instance. Later calls keep whatever the fields hold, including
            // the shared objects assigned by Apply.
            if (m_initialized) return;

            // Initialize graphic properties with default values
            m_standardProperties = new StandardProperties();
            m_arrowProperties = new ArrowProperties();
            m_textProperties = new TextProperties();
            m_pointProperties = new PointProperties();
            m_centerProperties = new CenterProperties();
            m_ellipseProperties = new EllipseProperties();

            // Set up the center property defaults. The remaining values are left to their default Aphelion settings
            m_centerProperties.CenterVisible = false;
            m_initialized = true;
        }

        #endregion
    }
}
