/*
 * Holds the stored defaults for a multi-field capture as one settings item. These cover the file
 * name format, the virtual-image flag, magnification, focus method, grid counts and their limits,
 * field offset, scanning path and three delta values. Every setter goes through
 * PropertyChangeEventsHelper.Assign with the property and field names as strings, together with
 * the changing and changed delegate lists. Those lists are weak multicast delegates, created on
 * the first subscription. WriteXml writes the values as a fixed sequence of child elements, and
 * ReadXml expects exactly that sequence back.
 */
using System;
using System.Collections.Generic;

using System.Xml;

using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Geometry;

using static Aphelion4.Activities.MultiFieldCapture;
using Aphelion4.Controls;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Lets a property grid expand this object and show its properties as nested entries.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class MultiFieldCapture : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
    {
        /// <summary>
        /// Default name pattern, with Row and Col placeholders and a .tif extension.
        /// </summary>
        private string m_fileFormat = "{Row:D}_{Col:D}.tif";
        [System.ComponentModel.Description("Format used to generate images file names")]
        public string FileFormat
        {
            get => m_fileFormat;
            set
            {
                // The property and the backing field are named here by strings, which must be kept
                // in step with the declarations when either is renamed.
                PropertyChangeEventsHelper.Assign(this, "FileFormat", "m_fileFormat", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private bool m_generateVirtualImg = false;
        public bool GenerateVirtualImage
        {
            get => m_generateVirtualImg;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "GenerateVirtualImage", "m_generateVirtualImg", value, m_propertyChanging, m_propertyChanged);
            }
        }


        private double m_captureMagnification = 10;
        public double CaptureMagnification
        {
            get => m_captureMagnification;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "CaptureMagnification", "m_captureMagnification", value, m_propertyChanging, m_propertyChanged);
            }
        }


        private FocusMethodEnum m_focusMethod;
        public FocusMethodEnum FocusMethod
        {
            get => m_focusMethod;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "FocusMethod", "m_focusMethod", value, m_propertyChanging, m_propertyChanged);
            }
        }


        /// <summary>
        /// The grid counts start at a single row and column.
        /// </summary>
        private long m_rowCount = 1;
        public long RowCount
        {
            get => m_rowCount;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "RowCount", "m_rowCount", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private long m_colCount = 1;
        public long ColCount
        {
            get => m_colCount;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "ColCount", "m_colCount", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// The row and column limits both default to 1000.
        /// </summary>
        private long m_maxRowCount = 1000;
        public long MaximumRowCount
        {
            get => m_maxRowCount;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "MaximumRowCount", "m_maxRowCount", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private long m_maxColCount = 1000;
        public long MaximumColCount
        {
            get => m_maxColCount;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "MaximumColCount", "m_maxColCount", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// The field offset starts at zero on both axes.
        /// </summary>
        private ICoordinatesD m_offset = new CoordinatesD(0, 0);
        public ICoordinatesD FieldOffset
        {
            get => m_offset;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "FieldOffset", "m_offset", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private SamplingPathEnum m_scanningPath;
        public SamplingPathEnum ScanningPath
        {
            get => m_scanningPath;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "ScanningPath", "m_scanningPath", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private double m_minDelta = 0.1;
        public double MinDelta
        {
            get => m_minDelta;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "MinDelta", "m_minDelta", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private double m_autoWTrigDelta = 1;
        public double AutoWTrigDelta
        {
            get => m_autoWTrigDelta;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "AutoWTrigDelta", "m_autoWTrigDelta", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private double m_autoDelta = 1;
        public double AutoDelta
        {
            get => m_autoDelta;
            set
            {
                PropertyChangeEventsHelper.Assign(this, "AutoDelta", "m_autoDelta", value, m_propertyChanging, m_propertyChanged);
            }
        }

        #region IPropertyChangeEvents
        /// <summary>
        /// The delegate list is created on the first subscription. Removing a handler before any
        /// has been added does nothing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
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
        private WeakMulticastDelegate m_propertyChanging = null;
        public event PropertyChangedEventHandler PropertyChanged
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
        private WeakMulticastDelegate m_propertyChanged = null;
        #endregion

        #region ISerializable
        /// <summary>
        /// The element order written here is the order ReadXml consumes. Adding or moving a value
        /// means changing both methods the same way.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("MultiFieldCapture");
            w.WriteElementString("FileFormat", m_fileFormat);
            // Boolean.ToString writes True or False, which Boolean.Parse accepts when reading.
            w.WriteElementString("GenerateVirtualImage", m_generateVirtualImg.ToString());
            // Doubles are written with the invariant culture, so the decimal separator does not
            // depend on the machine's locale.
            w.WriteElementString("CaptureMagnification", m_captureMagnification.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("FocusMethod", m_focusMethod.ToString());
            w.WriteElementString("RowCount", m_rowCount.ToString());
            w.WriteElementString("ColCount", m_colCount.ToString());
            w.WriteElementString("MaximumRowCount", m_maxRowCount.ToString());
            w.WriteElementString("MaximumColCount", m_maxColCount.ToString());
            Jaltevio.System.Serialization.Xml.Helper.Write(w, m_offset, "FieldOffset", System.Globalization.CultureInfo.InvariantCulture);
            // The element is named SamplingPath, while the property is ScanningPath, and the
            // reader uses the same element name.
            w.WriteElementString("SamplingPath", m_scanningPath.ToString());
            w.WriteElementString("MinDelta", m_minDelta.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // AutoDelta is written before AutoWTrigDelta, which is the reverse of the declaration
            // order, and the reader follows the same order.
            w.WriteElementString("AutoDelta", m_autoDelta.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("AutoWTrigDelta", m_autoWTrigDelta.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }

        /// <summary>
        /// Reads the elements strictly in the order WriteXml writes them. A missing or reordered
        /// element makes ReadElementString throw. Fields are assigned directly, so no
        /// property-change events are raised while loading.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            r.ReadStartElement("MultiFieldCapture");
            m_fileFormat = r.ReadElementString("FileFormat");
            // Any text other than a case-insensitive true or false throws FormatException.
            m_generateVirtualImg = Boolean.Parse(r.ReadElementString("GenerateVirtualImage"));
            m_captureMagnification = Double.Parse(r.ReadElementString("CaptureMagnification"), System.Globalization.CultureInfo.InvariantCulture);
            m_focusMethod = ReadFocusMethodXML(r, "FocusMethod");
            // Read back through Int32.Parse, so a stored count outside the 32-bit range throws
            // OverflowException here.
            m_rowCount = Int32.Parse(r.ReadElementString("RowCount"));
            m_colCount = Int32.Parse(r.ReadElementString("ColCount"));
            m_maxRowCount = Int32.Parse(r.ReadElementString("MaximumRowCount"));
            m_maxColCount = Int32.Parse(r.ReadElementString("MaximumColCount"));
            Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_offset, "FieldOffset", System.Globalization.CultureInfo.InvariantCulture);
            m_scanningPath = ReadSamplingPathXML(r, "SamplingPath");
            m_minDelta = Double.Parse(r.ReadElementString("MinDelta"), System.Globalization.CultureInfo.InvariantCulture);
            m_autoDelta = Double.Parse(r.ReadElementString("AutoDelta"), System.Globalization.CultureInfo.InvariantCulture);
            m_autoWTrigDelta = Double.Parse(r.ReadElementString("AutoWTrigDelta"), System.Globalization.CultureInfo.InvariantCulture);
            r.ReadEndElement();
        }

        /// <summary>
        /// Compares the text with the names of the manual, automatic and triangulation values only.
        /// Any other text yields fmNone.
        /// </summary>
        private FocusMethodEnum ReadFocusMethodXML(XmlReader r, String tagname)
        {
            String s = r.ReadElementString(tagname);
            if (s == FocusMethodEnum.fmManual.ToString())
                return FocusMethodEnum.fmManual;
            if (s == FocusMethodEnum.fmAutomatic.ToString())
                return FocusMethodEnum.fmAutomatic;
            if (s == FocusMethodEnum.fmTriangulation.ToString())
                return FocusMethodEnum.fmTriangulation;
            return FocusMethodEnum.fmNone;

        }
        /// <summary>
        /// Only the name of spRowByRow is matched. Every other text, including an empty element,
        /// yields spSerpent.
        /// </summary>
        private SamplingPathEnum ReadSamplingPathXML(XmlReader r, String tagname)
        {
            if (r.ReadElementString(tagname) == SamplingPathEnum.spRowByRow.ToString())
                return SamplingPathEnum.spRowByRow;

            return SamplingPathEnum.spSerpent;

        }

        #endregion


        public void Apply(int step)
        {
        }

        /// <summary>
        /// Passes the localizable description and category keys to the base settings item.
        /// </summary>
        public MultiFieldCapture() : base(true, new LIString("Description.Define the behavior of the Multi Field Capture task"), new LIString("Category.Behavior"))
        {
        }

        public override string ToString()
        {
            return "";
        }
    }
}
