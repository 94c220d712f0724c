/*
 * Settings item for measurement behaviour. It holds automatic and interactive measurement
 * selections and a graphic property collection for each, exposing each collection's line color. It
 * also holds a histogram class count and the labels font, which lives in
 * MeasurementsDisplayTool.DefaultLabelsFont. ReadXml and Apply call Initialize, which runs once to
 * fill both selections from the built-in tables and build the graphic collections. ReadXml reads
 * the children of a Measurements element in a fixed order and loads selections only from default
 * settings. Apply step 2 hands the histogram count to ObjectSetView, after which the property
 * works on that shared value.
 */
namespace Aphelion4.Settings
{
    using System;    
    using System.ComponentModel;
    using System.Xml;
    using System.Globalization;
    using Jaltevio.System;
    using Jaltevio.System.Serialization.Xml;
    using Jaltevio.Geometry.TwoD;
    using Jaltevio.Geometry.ThreeD;
    using Jaltevio.Drawing;
    using Jaltevio.Measurements;
    using Jaltevio.ObjectSets;
    using Colors = System.Drawing.Color;
    using ColorConverter = System.Drawing.ColorConverter;
    using ExpandableObjectConverter = System.ComponentModel.ExpandableObjectConverter;
    using Exception = System.Exception;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Measurements : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
    {
        public Measurements() : base(true, new LIString("Description.Define the behavior of the Measurements task"), new LIString("Category.Behavior"))
        {
        } //call base constructor

        /// <summary>
        /// Writes the two selection dictionaries first and then the scalar children, in the order
        /// ReadXml tests for them.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Measurements");

            m_automaticMeasurementsSettings.WriteXml(w);
            m_interactiveMeasurementsSettings.WriteXml(w);

            // Invariant culture matches the parse in ReadXml, so the value reads back the same
            // under any locale.
            w.WriteElementString("HistogramClassCount", this.HistogramClassCount.ToString(CultureInfo.InvariantCulture));

            Jaltevio.System.Serialization.Xml.Helper.Write(w, this.LabelsFont, "LabelsFont", CultureInfo.InvariantCulture);
            Aphelion4.Helper.WriteXml(w, this.InteractiveMeasurementsColor, "InteractiveMeasurementsColor");
            Aphelion4.Helper.WriteXml(w, this.AutomaticMeasurementsColor, "AutomaticMeasurementsColor");

            w.WriteFullEndElement();
        }

        public void ReadXml(XmlReader r)
        {
            // Defaults must exist before reading: the dictionaries and graphic collections are
            // created only in Initialize.
            this.Initialize();

            // The as-cast yields null for any other reader type, and reading IsDefaultSettings
            // then throws.
            bool isConfig = (r as Aphelion4.Settings.XmlTextReader).IsDefaultSettings;

            // After the start tag, each test below checks the current element name once. Children
            // must therefore come in this order, each at most once, or ReadEndElement at the end
            // meets an unexpected node.
            r.ReadStartElement("Measurements");

            if (isConfig)
            {
                // When present, a SelectedMeasurements element replaces the defaults. Its per-type
                // lists become automatic settings with mode Always and style Text.
                if (r.Name == "SelectedMeasurements")
                {
                    //remove current settings from selected measurements
                    //these settings are now superseeded by late AutomaticMeasurements settings
                    m_automaticMeasurementsSettings.MeasurementsDictionary.Clear();

                    //store selected measurements into AutomaticMeasurements
                    m_automaticMeasurementsSettings.MeasurementsDictionary.ReadXml(r);
                    // Drops the entries Initialize added, so only the loaded selection is rebuilt
                    // below.
                    m_automaticMeasurementsSettings.Clear();
                    foreach (Type type in m_automaticMeasurementsSettings.MeasurementsDictionary.Keys)
                    {
                        // Maps the dictionary's key type to its enum value; a type not in
                        // m_shapeTypeArray throws.
                        ShapeTypeEnum shapeType = this.GetShapeType(type);
                        foreach (IMeasurement measurement in m_automaticMeasurementsSettings.MeasurementsDictionary[type])
                        {
                            m_automaticMeasurementsSettings.Add(shapeType, measurement.Name,
                                MeasurementDisplayModeEnum.mdmAlways, MeasurementDisplayStyleEnum.mdsText);
                        }
                    }
                }

                // Read after the conversion above, so an AutomaticMeasurements element present in
                // the same file is applied last.
                if (r.Name == "AutomaticMeasurements")
                    m_automaticMeasurementsSettings.ReadXml(r);
                if (r.Name == "InteractiveMeasurements")
                    m_interactiveMeasurementsSettings.ReadXml(r);
            }
            else
            {
                // Outside default settings, the selection elements are skipped whole, so the
                // selections remain those from Initialize.
                if (r.Name == "SelectedMeasurements") r.ReadOuterXml();
                if (r.Name == "AutomaticMeasurements") r.ReadOuterXml();
                if (r.Name == "InteractiveMeasurements") r.ReadOuterXml();
            }

            // Goes through the property, so before Apply it lands in the field and afterwards in
            // the shared ObjectSetView default.
            if (r.Name == "HistogramClassCount") this.HistogramClassCount = int.Parse(r.ReadElementString("HistogramClassCount"), CultureInfo.InvariantCulture);
            // The font is read into a local and then assigned through the property, which sets the
            // shared default immediately.
            if (r.Name == "LabelsFont") { System.Drawing.Font font = null; Jaltevio.System.Serialization.Xml.Helper.Read(r, ref font, "LabelsFont", CultureInfo.InvariantCulture); this.LabelsFont = font; }
            if (r.Name == "InteractiveMeasurementsColor") { Colors color; Aphelion4.Helper.ReadXml(r, out color, "InteractiveMeasurementsColor"); this.InteractiveMeasurementsColor = color; }
            if (r.Name == "AutomaticMeasurementsColor") { Colors color; Aphelion4.Helper.ReadXml(r, out color, "AutomaticMeasurementsColor"); this.AutomaticMeasurementsColor = color; }

            // Consumes the Measurements end tag; this fails if an unrecognized or out-of-order
            // child remains.
            r.ReadEndElement();
        }

        public void Apply(int step)
        {
            // Returns at once after the first call, but it guarantees the fields exist even if
            // ReadXml never ran.
            this.Initialize();

            if (step == 2)
            {
                // Copies the count set before Apply into the shared default. m_applied then makes
                // the property use that shared value.
                ObjectSetView.DefaultValues.HistogramClassCount = m_histogramClassCount;
                m_applied = true;
            }
        }

        /// <summary>
        /// Default of 64 classes, kept unless read from XML or set before Apply.
        /// </summary>
        private int m_histogramClassCount = 64;
        private bool m_initialized = false;
        private bool m_applied = false;

        private MeasurementSettingsCollectionDictionary m_automaticMeasurementsSettings;
        private MeasurementSettingsCollectionDictionary m_interactiveMeasurementsSettings;
        private GraphicPropertiesCollection m_interactiveMeasurementsGPC;
        private GraphicPropertiesCollection m_automaticMeasurementsGPC;

        /// <summary>
        /// GetShapeType casts an entry's index to ShapeTypeEnum, so each type's position is the
        /// enum value it maps to. Reordering or inserting entries changes that mapping.
        /// </summary>
        private static Type[] m_shapeTypeArray = new Type[] {
            typeof(Jaltevio.Geometry.TwoD.ILineF),
            typeof(IRectangleF),
            typeof(IEllipseF),
            typeof(ICircleF),
            typeof(IPolygonF),
            typeof(Jaltevio.Geometry.TwoD.IChainF),
            typeof(Jaltevio.Geometry.TwoD.IPointF),
            typeof(Jaltevio.Geometry.TwoD.IBitmapShape),
            
            typeof(IParallelepipedF),
            typeof(IEllipsoidF),
            typeof(ICylinderF),
            typeof(Jaltevio.Geometry.ThreeD.ILineF),
            typeof(Jaltevio.Geometry.ThreeD.IChainF),
            typeof(Jaltevio.Geometry.ThreeD.IPointF),
            typeof(Jaltevio.Geometry.ThreeD.IBitmapShape)
            };

        /// <summary>
        /// Each entry is a pair: a ShapeTypeEnum, then an array of measurement names. Initialize
        /// casts both parts, so any other layout throws InvalidCastException. There are six 2D and
        /// two 3D shape types.
        /// </summary>
        object[] m_defaultAutomaticMeasurements = new object[] {       
        #region 2D
            new object[] {
            ShapeTypeEnum.stBitmap,
            new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "PixelCount",
                "Perimeter",
                "CroftonPerimeter",
                "Area",
                "Feret.Diameters",
                "MBR.Theta",
                "MBR.Height",
                "MBR.Width",
                "MBR.FillRatio",
                "MBR.Area"
                }
            },            
            new object[] {
            ShapeTypeEnum.stPolygon,
            new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "PixelCount",
                "Feret.Diameters" }
            },    
            new object[] {
            ShapeTypeEnum.stChain,
            new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "Curvature",
                "Length",
                "Angle" }
            },                              
            new object[] {
            ShapeTypeEnum.stLine,
            new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "Length",
                "Theta2",
                "Rho" }
            },       
            new object[] {
            ShapeTypeEnum.stRectangle,
            new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "PixelCount",
                "Perimeter",
                "CroftonPerimeter",
                "Area",
                "Elongation"} 
                },
            new object[] {
            ShapeTypeEnum.stEllipse,
            new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "PixelCount",
                "Area",
                "Elongation"} 
                },
        #endregion
        #region 3D
            new object[] {
            ShapeTypeEnum.stBitmap3D,
            new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "PixelCount",
                "SurfaceArea",
                "CroftonSurfaceArea",
                "Volume",} 
                },
            new object[] {
                ShapeTypeEnum.stParallelepiped,
                new string[] { 
                "Mean",
                "Minimum",
                "Maximum",
                "StandardDeviation",
                "PixelCount",
                "Volume"} 
                },
        #endregion
            };

        /// <summary>
        /// Same pair layout as the automatic table, one measurement name per shape type.
        /// </summary>
        object[] m_defaultInteractiveMeasurements = new object[] {       
            new object[] { ShapeTypeEnum.stLine, new string[] { "Length"} },            
            new object[] { ShapeTypeEnum.stChain, new string[] { "Angle"} },    
             new object[] { ShapeTypeEnum.stRectangle, new string[] { "Area"} },
            new object[] { ShapeTypeEnum.stEllipse, new string[] { "Area"} },
            new object[] { ShapeTypeEnum.seCircle, new string[] { "Area"} },
             new object[] { ShapeTypeEnum.stPolygon, new string[] { "Area"} }  
            };

        #region Properties

        [Description("The number of classes to use in ObjectSets histograms")]
        public int HistogramClassCount
        {
            get
            {
                // Before Apply this reads the local field; afterwards it reads the shared default,
                // so changes made there elsewhere show here.
                return m_applied ? ObjectSetView.DefaultValues.HistogramClassCount : m_histogramClassCount;
            }
            set
            {
                if (m_applied) ObjectSetView.DefaultValues.HistogramClassCount = value;
                else m_histogramClassCount = value;
            }
        }

        [Description("The font used by default to display interactive/automatic measurements overlayed on the image")]
        public System.Drawing.Font LabelsFont
        {
            get
            {
                // There is no backing field: the value is the shared static default and takes
                // effect immediately, before or without Apply.
                return Jaltevio.Measurements.MeasurementsDisplayTool.DefaultLabelsFont;
            }
            set
            {
                Jaltevio.Measurements.MeasurementsDisplayTool.DefaultLabelsFont = value;
            }
        }

        [Description("The color used to draw shapes when performing interactive measurements")]
        public Colors InteractiveMeasurementsColor
        {
            // Uses the first IStandardProperties in the collection, so it needs Initialize to have
            // run; its default is Lime.
            get { return m_interactiveMeasurementsGPC.Find<IStandardProperties>().LineColor.Value; }
            set { m_interactiveMeasurementsGPC.Find<IStandardProperties>().LineColor = value; }
        }

        [Description("The color used to draw shapes when performing automatic measurements")]
        public Colors AutomaticMeasurementsColor
        {
            // Initialize sets no line color in this collection, so the initial value is whatever
            // StandardProperties starts with.
            get { return m_automaticMeasurementsGPC.Find<IStandardProperties>().LineColor.Value; }
            set { m_automaticMeasurementsGPC.Find<IStandardProperties>().LineColor = value; }
        }

        [Browsable(false)]
        public MeasurementSettingsCollectionDictionary AutomaticMeasurementsSettings
        {
            // Returns the live instance, so callers that modify it change these settings directly.
            get { return m_automaticMeasurementsSettings; }
        }

        [Browsable(false)]
        public MeasurementSettingsCollectionDictionary InteractiveMeasurementsSettings
        {
            get { return m_interactiveMeasurementsSettings; }
        }

        [Browsable(false)]
        public GraphicPropertiesCollection InteractiveMeasurementsGPC { get { return m_interactiveMeasurementsGPC; } }

        [Browsable(false)]
        public GraphicPropertiesCollection AutomaticMeasurementsGPC { get { return m_automaticMeasurementsGPC; } }
        #endregion

        private void Initialize()
        {
            if (m_initialized) return;

            m_automaticMeasurementsSettings = new MeasurementSettingsCollectionDictionary();
            m_interactiveMeasurementsSettings = new MeasurementSettingsCollectionDictionary();

            // These names match the element names ReadXml tests for when telling the two
            // dictionaries apart.
            m_automaticMeasurementsSettings.ItemsName = "AutomaticMeasurements";
            m_interactiveMeasurementsSettings.ItemsName = "InteractiveMeasurements";

            //set default automatic measurements
            foreach (object[] objects in m_defaultAutomaticMeasurements)
            {
                // Defaults use display mode Selection, whereas selections converted in ReadXml use
                // Always.
                foreach (string measurementName in (string[])objects[1])
                {
                    m_automaticMeasurementsSettings.Add((ShapeTypeEnum)objects[0], measurementName,
                        MeasurementDisplayModeEnum.mdmSelection, MeasurementDisplayStyleEnum.mdsText);
                }
            }
            //set default interactive measurements
            foreach (object[] objects in m_defaultInteractiveMeasurements)
            {
                foreach (string measurementName in (string[])objects[1])
                {
                    m_interactiveMeasurementsSettings.Add((ShapeTypeEnum)objects[0], measurementName,
                        MeasurementDisplayModeEnum.mdmSelection, MeasurementDisplayStyleEnum.mdsText);
                }
            }

            // These names describe the SelectedMeasurements element, with one Measurements item
            // per ShapeType key, as ReadXml expects it.
            m_automaticMeasurementsSettings.MeasurementsDictionary.ItemsName = "SelectedMeasurements";
            m_automaticMeasurementsSettings.MeasurementsDictionary.ItemName = "Measurements";
            m_automaticMeasurementsSettings.MeasurementsDictionary.KeyName = "ShapeType";

            // A global setting, changed on the first Initialize of any instance.
            Jaltevio.ObjectSets.Globals.PrefixMeasurementAttributes = false;

            //GPC for Measurements Selection Graphic
            StandardProperties stdProp = new StandardProperties();
            stdProp.FillStyle = FillStyleEnum.fsTransparent;
            stdProp.LineStyle = LineStyleEnum.lsSolid;
            stdProp.LineColor = Colors.Lime;
            // Fill uses the same Lime as the line, though the transparent fill style is set too.
            stdProp.FillColor = stdProp.LineColor;

            m_interactiveMeasurementsGPC = new GraphicPropertiesCollection();
            m_interactiveMeasurementsGPC.Add(stdProp);
            m_interactiveMeasurementsGPC.Add(new ArrowProperties());
            m_interactiveMeasurementsGPC.Add(new TextProperties());
            m_interactiveMeasurementsGPC.Add(new PointProperties());
            m_interactiveMeasurementsGPC.Add(new CenterProperties());
            m_interactiveMeasurementsGPC.Add(new EllipseProperties());

            //GPC for Automatic Mearuments Graphic
            stdProp = new StandardProperties();
            stdProp.FillStyle = FillStyleEnum.fsTransparent;
            stdProp.LineStyle = LineStyleEnum.lsSolid;

            m_automaticMeasurementsGPC = new GraphicPropertiesCollection();
            m_automaticMeasurementsGPC.Add(stdProp);

            m_initialized = true;
        }

        private ShapeTypeEnum GetShapeType(Type type)
        {
            for (int i = 0; i < m_shapeTypeArray.Length; i++)
            {
                // Exact type equality only: a derived type, or one missing from the array, falls
                // through to the exception. For example, typeof(IPolygonF) sits at index 4 and
                // returns (ShapeTypeEnum)4.
                if (m_shapeTypeArray[i] == type) return (ShapeTypeEnum)i;
            }
            throw new Exception(String.Format(Jaltevio.Library.LocalizedString("Measurements.Shape type not supported '{0}'"), type.FullName));
        }

        public override string ToString()
        {
            // An empty string, so displays that rely on ToString show no summary for this item.
            return "";
        }
    }
}
