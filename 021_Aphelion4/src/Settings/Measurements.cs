/*
 * Keeps the measurement settings: which automatic and interactive measurements are chosen for each
 * shape type, the histogram class count, the label font and the drawing colors. It also writes
 * them to and reads them from a "Measurements" XML element. Initialize runs lazily from ReadXml or
 * Apply and builds the two measurement dictionaries with built-in defaults and the graphic
 * property collections. WriteXml and the color properties depend on that having run. The histogram
 * count is held locally until Apply(2) and is forwarded to ObjectSetView.DefaultValues after that.
 * The label font always lives in the static MeasurementsDisplayTool default.
 */
using Jaltevio.Drawing;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// A settings collection to store all measurement-related settings: selected measurements.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Measurements : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
    {
        /// <summary>
        /// Per-shape-type measurement choices used for automatic measurements; null until
        /// Initialize runs, then filled from m_defaultAutomaticMeasurements or replaced by ReadXml.
        /// </summary>
        private Jaltevio.Measurements.MeasurementSettingsCollectionDictionary m_automaticMeasurementsSettings;
        /// <summary>
        /// Per-shape-type measurement choices for interactive measurements; null until Initialize,
        /// then seeded from m_defaultInteractiveMeasurements.
        /// </summary>
        private Jaltevio.Measurements.MeasurementSettingsCollectionDictionary m_interactiveMeasurementsSettings;
        /// <summary>
        /// Drawing properties for interactive measurement shapes; its StandardProperties entry
        /// supplies InteractiveMeasurementsColor.
        /// </summary>
        private Jaltevio.Drawing.GraphicPropertiesCollection m_interactiveMeasurementsGPC;
        /// <summary>
        /// Drawing properties for automatic measurement shapes; it holds only a StandardProperties
        /// entry, which backs AutomaticMeasurementsColor.
        /// </summary>
        private Jaltevio.Drawing.GraphicPropertiesCollection m_automaticMeasurementsGPC;

        /// <summary>
        /// Guards Initialize so the dictionaries, defaults and graphic collections are built once
        /// per instance.
        /// </summary>
        private bool m_initialized;

        /// <summary>
        /// Set by Apply(2); from then on HistogramClassCount reads and writes
        /// ObjectSetView.DefaultValues instead of m_histogramClassCount.
        /// </summary>
        private bool m_applied;

        [Browsable(false)]
        public Jaltevio.Measurements.MeasurementSettingsCollectionDictionary AutomaticMeasurementsSettings
        {
            get { return m_automaticMeasurementsSettings; }
        }

        [Browsable(false)]
        public Jaltevio.Measurements.MeasurementSettingsCollectionDictionary InteractiveMeasurementsSettings
        {
            get { return m_interactiveMeasurementsSettings; }
        }


        /// <summary>
        /// Local value used before Apply(2), defaulting to 64; Apply(2) copies it into
        /// ObjectSetView.DefaultValues.
        /// </summary>
        private int m_histogramClassCount = 64;
        [Description("The number of classes to use in ObjectSets histograms")]
        public int HistogramClassCount
        {
            // Before Apply(2) this returns the stored value; after it, the shared default, so
            // later edits reach ObjectSetView immediately.
            get { return m_applied ? ObjectSetView.DefaultValues.HistogramClassCount : m_histogramClassCount; }
            set
            {
                if (m_applied)
                    ObjectSetView.DefaultValues.HistogramClassCount = value;
                else
                    m_histogramClassCount = value;
            }
        }

        [Description("The font used by default to display interactive/automatic measurements overlayed on the image")]
        public Font LabelsFont
        {
            // No per-instance copy is kept; reading and setting go straight to the static default,
            // so every user of that default sees the change.
            get { return MeasurementsDisplayTool.DefaultLabelsFont; }
            set { MeasurementsDisplayTool.DefaultLabelsFont = value; }
        }


        [Description("The color used to draw shapes when performing interactive measurements")]
        public System.Drawing.Color InteractiveMeasurementsColor
        {
            // Finds the StandardProperties entry that Initialize added to
            // m_interactiveMeasurementsGPC; it is lime unless changed.
            get { return m_interactiveMeasurementsGPC.Find<Jaltevio.Drawing.IStandardProperties>().LineColor.Value; }
            set { m_interactiveMeasurementsGPC.Find<Jaltevio.Drawing.IStandardProperties>().LineColor = value; }
        }

        [Description("The color used to draw shapes when performing automatic measurements")]
        public System.Drawing.Color AutomaticMeasurementsColor
        {
            // Uses the StandardProperties entry of m_automaticMeasurementsGPC; Initialize sets no
            // line color on it.
            get { return m_automaticMeasurementsGPC.Find<Jaltevio.Drawing.IStandardProperties>().LineColor.Value; }
            set { m_automaticMeasurementsGPC.Find<Jaltevio.Drawing.IStandardProperties>().LineColor = value; }
        }


        [Browsable(false)]
        public Jaltevio.Drawing.GraphicPropertiesCollection InteractiveMeasurementsGPC { get { return m_interactiveMeasurementsGPC; } }
        [Browsable(false)]
        public Jaltevio.Drawing.GraphicPropertiesCollection AutomaticMeasurementsGPC { get { return m_automaticMeasurementsGPC; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="Measurements"/> class.
        /// </summary>
        public Measurements()
            : base(true, new LIString("Description.Define the behavior of the Measurements task"), new LIString("Category.Behavior"))
        {
        }

        /// <summary>
        /// Initialize must already have run, through ReadXml or Apply, because the dictionaries and
        /// graphic collections are null before that.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Measurements");
            {
                // The two collections write themselves using the ItemsName values set in
                // Initialize, which are the element names ReadXml looks for.
                m_automaticMeasurementsSettings.WriteXml(w);
                m_interactiveMeasurementsSettings.WriteXml(w);

                // Invariant culture keeps the number readable by int.Parse in ReadXml on any
                // locale.
                w.WriteElementString("HistogramClassCount", HistogramClassCount.ToString(CultureInfo.InvariantCulture));
                Jaltevio.System.Serialization.Xml.Helper.Write(w, LabelsFont, "LabelsFont", CultureInfo.InvariantCulture);
                Helper.WriteXml(w, InteractiveMeasurementsColor, "InteractiveMeasurementsColor");
                Helper.WriteXml(w, AutomaticMeasurementsColor, "AutomaticMeasurementsColor");
            }
            w.WriteFullEndElement();
        }

        /// <summary>
        /// Child elements are optional, but each is checked only once against the current node, so
        /// they must appear in the order WriteXml produces; a name out of order is not consumed and
        /// ReadEndElement then fails.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            // Builds the default dictionaries first, so elements missing from the XML leave the
            // built-in defaults in place.
            Initialize();
            // The reader must be the XmlTextReader type that exposes IsDefaultSettings; any other
            // XmlReader makes this cast throw.
            bool def = ((XmlTextReader)r).IsDefaultSettings;

            r.ReadStartElement("Measurements");

            // Measurement selections are loaded only when the reader reports default settings;
            // otherwise they are skipped and the built-in defaults stay.
            if (def)
            {
                if (r.Name == "SelectedMeasurements")
                {
                    // The "SelectedMeasurements" form holds only a type-to-measurements map; it
                    // replaces the defaults and is then expanded into per-shape entries.
                    m_automaticMeasurementsSettings.MeasurementsDictionary.Clear();
                    m_automaticMeasurementsSettings.MeasurementsDictionary.ReadXml(r);

                    // Rebuilds the automatic settings from the map just read, with display mode
                    // None for each entry; for example, an IRectangleF key with Area and Mean
                    // gives two Rectangle entries.
                    m_automaticMeasurementsSettings.Clear();
                    foreach (Type type in m_automaticMeasurementsSettings.MeasurementsDictionary.Keys)
                    {
                        // Throws if a key type has no entry in m_shapeTypeArray, which stops the
                        // whole read.
                        ShapeTypeEnum shapeType = GetShapeType(type);
                        foreach (IMeasurement measurement in m_automaticMeasurementsSettings.MeasurementsDictionary[type])
                            m_automaticMeasurementsSettings.Add(shapeType, measurement.Name, MeasurementDisplayModeEnum.None, MeasurementDisplayStyleEnum.AnnotationLargeTopLeft);
                    }
                }

                // If present as well, this element overwrites the entries built from
                // SelectedMeasurements.
                if (r.Name == "AutomaticMeasurements")
                    m_automaticMeasurementsSettings.ReadXml(r);

                if (r.Name == "InteractiveMeasurements")
                    m_interactiveMeasurementsSettings.ReadXml(r);
            }
            else
            {
                // ReadOuterXml consumes the whole element, so the reader moves on to the next
                // sibling and the later checks still line up.
                if (r.Name == "SelectedMeasurements")
                    r.ReadOuterXml();
                if (r.Name == "AutomaticMeasurements")
                    r.ReadOuterXml();
                if (r.Name == "InteractiveMeasurements")
                    r.ReadOuterXml();
            }

            if (r.Name == "HistogramClassCount")
                HistogramClassCount = int.Parse(r.ReadElementString("HistogramClassCount"), CultureInfo.InvariantCulture);
            if (r.Name == "LabelsFont")
            {
                // Helper.Read fills this variable by reference; it starts as null.
                System.Drawing.Font v = null;
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref v, "LabelsFont", CultureInfo.InvariantCulture);
                LabelsFont = v;
            }
            if (r.Name == "InteractiveMeasurementsColor")
            {
                System.Drawing.Color v;
                Aphelion4.Helper.ReadXml(r, out v, "InteractiveMeasurementsColor");
                InteractiveMeasurementsColor = v;
            }
            if (r.Name == "AutomaticMeasurementsColor")
            {
                System.Drawing.Color v;
                Aphelion4.Helper.ReadXml(r, out v, "AutomaticMeasurementsColor");
                AutomaticMeasurementsColor = v;
            }
            // Consumes the closing Measurements tag; it only succeeds when every child element
            // before it has been read.
            r.ReadEndElement();
        }


        /// <summary>
        /// Applies the settings together with any of the other settings.
        /// </summary>
        /// <param name="step">The step.</param>
        public void Apply(int step)
        {
            // Makes sure the settings exist even when Apply runs without a prior ReadXml.
            Initialize();

            // Other step values only initialize. Step 2 hands the histogram count to ObjectSetView
            // and switches the property to forwarding mode.
            if (step == 2)
            {
                ObjectSetView.DefaultValues.HistogramClassCount = m_histogramClassCount;

                m_applied = true;
            }
        }

        /// <summary>
        /// Returns an empty string, so whatever displays this object's string form shows no text.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Each entry pairs a ShapeTypeEnum with the measurement names selected for it by default;
        /// Initialize casts o[0] and o[1] accordingly.
        /// </summary>
        object[] m_defaultAutomaticMeasurements = new object[] {
            new object[] { ShapeTypeEnum.BitmapShape, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "PixelCount", "Perimeter", "CroftonPerimeter", "Area", "Feret.Diameters", "MBR.Theta", "MBR.Height", "MBR.Width", "MBR.FillRatio", "MBR.Area" } },
            new object[] { ShapeTypeEnum.Polygon, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "PixelCount", "Feret.Diameters" } },
            new object[] { ShapeTypeEnum.Chain, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "Curvature", "Length", "Angle" } },
            new object[] { ShapeTypeEnum.Line, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "Length", "Theta2", "Rho" } },
            new object[] { ShapeTypeEnum.Rectangle, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "PixelCount", "Perimeter", "CroftonPerimeter", "Area", "Elongation" } },
            new object[] { ShapeTypeEnum.Ellipse, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "PixelCount", "Area", "Elongation" } },
            new object[] { ShapeTypeEnum.BitmapShape3D, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "PixelCount", "SurfaceArea", "CroftonSurfaceArea", "Volume" } },
            new object[] { ShapeTypeEnum.Parallelepiped, new string[] { "Mean", "Minimum", "Maximum", "StandardDeviation", "PixelCount", "Volume" } },
        };

        /// <summary>
        /// Same layout as m_defaultAutomaticMeasurements, with one default measurement for each
        /// interactive shape type.
        /// </summary>
        object[] m_defaultInteractiveMeasurements = new object[] {
                    new object[] { ShapeTypeEnum.Line, new string[] { "Length" } },
                    new object[] { ShapeTypeEnum.Chain, new string[] { "Angle" } },
            new object[] { ShapeTypeEnum.Rectangle, new string[] { "Area" } },
            new object[] { ShapeTypeEnum.Ellipse, new string[] { "Area" } },
            new object[] { ShapeTypeEnum.Circle, new string[] { "Area" } },
            new object[] { ShapeTypeEnum.Polygon, new string[] { "Area" } },
        };

        /// <summary>
        /// Idempotent lazy setup that builds the measurement dictionaries, element names, global
        /// flags and drawing property collections.
        /// </summary>
        private void Initialize()
        {
            if (m_initialized)
                return;

            m_automaticMeasurementsSettings = new Jaltevio.Measurements.MeasurementSettingsCollectionDictionary();
            m_interactiveMeasurementsSettings = new Jaltevio.Measurements.MeasurementSettingsCollectionDictionary();

            // These names become the XML element names that ReadXml checks.
            m_automaticMeasurementsSettings.ItemsName = "AutomaticMeasurements";
            m_interactiveMeasurementsSettings.ItemsName = "InteractiveMeasurements";

            foreach (object[] o in m_defaultAutomaticMeasurements)
            {
                // Every default is added with ContourOnly display, unlike the None mode that
                // ReadXml uses for SelectedMeasurements.
                foreach (string name in ((string[])o[1]))
                    m_automaticMeasurementsSettings.Add((ShapeTypeEnum)o[0], name, MeasurementDisplayModeEnum.ContourOnly, MeasurementDisplayStyleEnum.AnnotationLargeTopLeft);
            }

            foreach (object[] o in m_defaultInteractiveMeasurements)
            {
                foreach (string name in ((string[])o[1]))
                    m_interactiveMeasurementsSettings.Add((ShapeTypeEnum)o[0], name, MeasurementDisplayModeEnum.ContourOnly, MeasurementDisplayStyleEnum.AnnotationLargeTopLeft);
            }

            // Sets the element names for the inner map so that it reads the "SelectedMeasurements"
            // form in ReadXml.
            m_automaticMeasurementsSettings.MeasurementsDictionary.ItemsName = "SelectedMeasurements";
            m_automaticMeasurementsSettings.MeasurementsDictionary.ItemName = "Measurements";
            m_automaticMeasurementsSettings.MeasurementsDictionary.KeyName = "ShapeType";

            // Changes a process-wide ObjectSets flag on the first initialization of any instance,
            // not just this one.
            Jaltevio.ObjectSets.Globals.PrefixMeasurementAttributes = false;

            var sp0 = new Jaltevio.Drawing.StandardProperties();
            sp0.FillStyle = Jaltevio.Drawing.FillStyleEnum.Transparent;
            sp0.LineStyle = Jaltevio.Drawing.LineStyleEnum.Solid;
            sp0.LineColor = System.Drawing.Color.Lime;
            // The fill color matches the line color, but the fill style is transparent.
            sp0.FillColor = sp0.LineColor;

            // Alongside the line settings, interactive shapes get arrow, text, point, center and
            // ellipse properties.
            m_interactiveMeasurementsGPC = new Jaltevio.Drawing.GraphicPropertiesCollection();
            m_interactiveMeasurementsGPC.Add(sp0);
            m_interactiveMeasurementsGPC.Add(new Jaltevio.Drawing.ArrowProperties());
            m_interactiveMeasurementsGPC.Add(new Jaltevio.Drawing.TextProperties());
            m_interactiveMeasurementsGPC.Add(new Jaltevio.Drawing.PointProperties());
            m_interactiveMeasurementsGPC.Add(new Jaltevio.Drawing.CenterProperties());
            m_interactiveMeasurementsGPC.Add(new Jaltevio.Drawing.EllipseProperties());

            var sp1 = new Jaltevio.Drawing.StandardProperties();
            sp1.FillStyle = Jaltevio.Drawing.FillStyleEnum.Transparent;
            sp1.LineStyle = Jaltevio.Drawing.LineStyleEnum.Solid;

            m_automaticMeasurementsGPC = new Jaltevio.Drawing.GraphicPropertiesCollection();
            m_automaticMeasurementsGPC.Add(sp1);

            m_initialized = true;
        }
        

        /// <summary>
        /// Linear search in which the position in m_shapeTypeArray becomes the enum value; for
        /// example, typeof(IRectangleF) at index 1 yields (ShapeTypeEnum)1.
        /// </summary>
        private ShapeTypeEnum GetShapeType(Type type)
        {
            for (int v = 0; v < m_shapeTypeArray.Length; v++)
            {
                if (m_shapeTypeArray[v] == type)
                {
                    return (ShapeTypeEnum)v;
                }
            }

            // Thrown for any type that is not listed, including a type that only implements one of
            // the listed interfaces, because the comparison is exact.
            throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Measurements.Shape type not supported '{0}'"), type.FullName));
        }

        /// <summary>
        /// Its order must match ShapeTypeEnum's numeric values, since GetShapeType casts the index
        /// directly; reordering or inserting entries changes every mapping after that point.
        /// </summary>
        private static Type[] m_shapeTypeArray = new Type[] {
            typeof(ILineF),
            typeof(IRectangleF),
            typeof(IEllipseF),
            typeof(ICircleF),
            typeof(IPolygonF),
            typeof(IChainF),
            typeof(IPointF),
            typeof(IBitmapShape),
            typeof(Jaltevio.Geometry.ThreeD.IParallelepipedF),
            typeof(Jaltevio.Geometry.ThreeD.IEllipsoidF),
            typeof(Jaltevio.Geometry.ThreeD.ICylinderF),
            typeof(Jaltevio.Geometry.ThreeD.ILineF),
            typeof(Jaltevio.Geometry.ThreeD.IChainF),
            typeof(Jaltevio.Geometry.ThreeD.IPointF),
            typeof(Jaltevio.Geometry.ThreeD.IBitmapShape)
        };
    }
}
