/*
 * Holds the default values the Importation Assistant starts with for raw image import: 3D or 2D
 * mode, image size, band count, pixel type, color flag and color space, header size, band
 * interleaving and byte swapping. The properties are plain fields whose setters store the value
 * directly, with no validation and no change notification. WriteXml and ReadXml persist the values
 * as an Importation element that wraps an Images element, with one child per value in a fixed
 * order. ReadXml only succeeds on input in exactly that order. Subscribers to the two change
 * events are kept in weak delegate lists that are created lazily.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Settings for the Importation activity
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Importation : SettingsCollectionItem,
                               IPropertyChangeEvents,
                               ISerializable
    {
        /// <summary>
        /// Passes the base class this item's localized description and category keys; the first
        /// argument is always true here.
        /// </summary>
        public Importation() :
            base(true,
	             new LIString("Description.Define how images are imported when opening the Importation Assistant"),
                new LIString("Category.Behavior"))
        { }

        /// <summary>
        /// Returns an empty string, so when the ExpandableObjectConverter turns this item into
        /// text, the collapsed row shows no summary; the values appear only once it is expanded.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        private bool m_threeD = false;
        [Description("Default image importation mode (3D or 2D) when opening the importion assistant")]
        public bool ThreeD
        {
            get { return m_threeD; }
            set { m_threeD = value; }
        }

        /// <summary>
        /// The defaults give a 1024 by 768 image. This setter and the others accept any int,
        /// including zero or negative values, without checking.
        /// </summary>
        private int m_width = 1024;
        [Description("Default image width when opening the importion assistant")]
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private int m_height = 768;
        [Description("Default image height when opening the importion assistant")]
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        private int m_bandCount = 1;
        [Description("Default 'Number of bands' value when opening the importion assistant")]
        public int BandCount
        {
            get { return m_bandCount; }
            set { m_bandCount = value; }
        }

        /// <summary>
        /// Written and read back by enum member name, so renaming a NumericTypeEnum member stops
        /// earlier settings files from loading.
        /// </summary>
        private NumericTypeEnum m_pixelDataType = NumericTypeEnum.U8;
        [Description("Default 'Pixel data type' value when opening the importion assistant")]
        [TypeConverter(typeof(Jaltevio.System.LocalizedEnumConverter))]
        public NumericTypeEnum PixelDataType
        {
            get { return m_pixelDataType; }
            set { m_pixelDataType = value; }
        }

        private bool m_color;
        [Description("Default 'Color image' checkbox state when opening the importion assistant")]
        public bool Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        /// <summary>
        /// Defaults to RGB. WriteXml also writes RGB when this has been set to null, so a null
        /// never survives a save and reload.
        /// </summary>
        private string m_colorSpace = "RGB";
        [Description("Default color space value when opening the importion assistant")]
        public string ColorSpace
        {
            get { return m_colorSpace; }
            set { m_colorSpace = value; }
        }

        private int m_headerSize;
        [Description("Default 'File header size' value when opening the importion assistant")]
        public int HeaderSize
        {
            get { return m_headerSize; }
            set { m_headerSize = value; }
        }

        private bool m_interleaved = true;
        /// <summary>
        /// Interlaced images
        /// </summary>
        [Description("Default 'Interleaved bands' value when opening the importion assistant")]
        public bool Interleaved
        {
            get { return m_interleaved; }
            set { m_interleaved = value; }
        }

        private bool m_swapBytes;
        [Description("Default 'Swap bytes' value when opening the importion assistant")]
        public bool SwapBytes
        {
            get { return m_swapBytes; }
            set { m_swapBytes = value; }
        }

        #region IPropertyChangeEvents Members

        // PropertyChanging event, raised as soon as the value is changed.
        private WeakMulticastDelegate m_propertyChanging;

        /// <summary>
        /// The weak delegate list is created on the first subscription. Removing a handler before
        /// anyone has subscribed is ignored rather than dereferencing null.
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
        /// Uses the same lazy creation as PropertyChanging, with its own separate list.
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

        public void Apply(int step)
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the Importation start tag. Each ReadElementString
        /// checks the element name, so a missing, renamed or reordered element throws an
        /// XmlException instead of being skipped, and any properties assigned before it keep their
        /// new values.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            r.ReadStartElement("Importation");
            r.ReadStartElement("Images");
            // bool.Parse accepts True or False in any letter case, which matches the text WriteXml
            // produces.
            this.ThreeD = bool.Parse(r.ReadElementString("ThreeD"));
            // Parsing with the invariant culture and the default integer style lets 1024
            // round-trip, while a grouped value such as 1,024 throws a FormatException.
            this.Width = int.Parse(r.ReadElementString("Width"), System.Globalization.CultureInfo.InvariantCulture);
            this.Height = int.Parse(r.ReadElementString("Height"), System.Globalization.CultureInfo.InvariantCulture);
            this.BandCount = int.Parse(r.ReadElementString("BandCount"), System.Globalization.CultureInfo.InvariantCulture);
            // Enum.Parse is case-sensitive here and also accepts a numeric string, so either U8 or
            // that member's underlying number loads.
            this.PixelDataType = (NumericTypeEnum)Enum.Parse(typeof(NumericTypeEnum), r.ReadElementString("PixelDataType"));
            this.Color = bool.Parse(r.ReadElementString("Color"));
            // Reads the color space text as is, with no check against known names; an empty
            // element yields an empty string.
            this.ColorSpace = r.ReadElementString("ColorSpace");
            this.HeaderSize = int.Parse(r.ReadElementString("HeaderSize"), System.Globalization.CultureInfo.InvariantCulture);
            this.Interleaved = bool.Parse(r.ReadElementString("Interleaved"));
            this.SwapBytes = bool.Parse(r.ReadElementString("SwapBytes"));
            // The two end reads close Images and then Importation, mirroring the two start reads.
            r.ReadEndElement();
            r.ReadEndElement();
        }

        /// <summary>
        /// Writes the same element order that ReadXml demands. A reordered or added element here
        /// needs the matching change there, or the files written by one no longer load in the
        /// other.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Importation");
            w.WriteStartElement("Images");
            w.WriteElementString("ThreeD", this.ThreeD.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("Width", this.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("Height", this.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("BandCount", this.BandCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("PixelDataType", this.PixelDataType.ToString());
            w.WriteElementString("Color", this.Color.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // A null ColorSpace is written as RGB, the field's default, so the element always
            // carries a value for ReadXml.
            w.WriteElementString("ColorSpace", this.ColorSpace!=null?this.ColorSpace.ToString(System.Globalization.CultureInfo.InvariantCulture): "RGB");
            w.WriteElementString("HeaderSize", this.HeaderSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("Interleaved", this.Interleaved.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteElementString("SwapBytes", this.SwapBytes.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // WriteFullEndElement emits explicit closing tags even when an element has no content.
            w.WriteFullEndElement();
            w.WriteFullEndElement();
        }
    }
}
