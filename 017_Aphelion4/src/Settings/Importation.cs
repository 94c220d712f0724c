/*
 * Holds the starting values of the image importation assistant: dimensions, band count, pixel
 * type, color options, header size, band interleaving and byte swapping. The properties are plain
 * get and set wrappers over fields whose initializers give the defaults, and WriteXml and ReadXml
 * round-trip them as ten child elements of an Images element inside Importation, in one fixed
 * order. Apply does nothing, so a loaded value takes effect only where other code reads these
 * properties. The two events only collect subscribers; nothing here raises them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.IO;

using Jaltevio;
using Jaltevio.System;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Define how images are imported when opening the Importation Assistant
	/// </summary>
	[
	TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class Importation : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, 
        Jaltevio.System.Serialization.Xml.ISerializable
	{
        #region Public methods and properties

        /// <summary>
        /// The base constructor gets true plus localized description and category keys; the field
        /// initializers supply every default value.
        /// </summary>
        public Importation()
            : base(true, new LIString("Description.Define how images are imported when opening the Importation Assistant"), new LIString("Category.Behavior"))
        {
        }

        /// <summary>
        /// Returning empty text keeps the collapsed property grid row blank instead of showing the
        /// type name.
        /// </summary>
        public override string ToString()
		{
			return "";
		}

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The subscriber list is created on the first add; a removal before that is
                // ignored.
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

        [Description("Default image importation mode (3D or 2D) when opening the importion assistant")]
        public bool ThreeD
        {
            get { return m_threeD; }
            // Setters store any value without checks, so zero or negative sizes and counts are
            // kept as given and written back out by WriteXml.
            set { m_threeD = value; }
        }

        [Description("Default image width when opening the importion assistant")]
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        [Description("Default image height when opening the importion assistant")]
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        [Description("Default 'Number of bands' value when opening the importion assistant")]
        public int BandCount
        {
            get { return m_bandCount; }
            set { m_bandCount = value; }
        }

        [Description("Default 'Pixel data type' value when opening the importion assistant")]
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public NumericTypeEnum PixelDataType
        {
            get { return m_pixelDataType; }
            set { m_pixelDataType = value; }
        }

        [Description("Default 'Color image' checkbox state when opening the importion assistant")]
        public bool Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        [Description("Default color space value when opening the importion assistant")]
        public string ColorSpace
        {
            get { return m_colorSpace; }
            set { m_colorSpace = value; }
        }

        [Description("Default 'File header size' value when opening the importion assistant")]
        public int HeaderSize
        {
            get { return m_headerSize; }
            set { m_headerSize = value; }
        }

        [Description("Default 'Interleaved bands' value when opening the importion assistant")]
        public bool Interleaved
        {
            get { return m_interleaved; }
            set { m_interleaved = value; }
        }

        [Description("Default 'Swap bytes' value when opening the importion assistant")]
        public bool SwapBytes
        {
            get { return m_swapBytes; }
            set { m_swapBytes = value; }
        }

        #region ISettingsCollectionItem implementation

        //
        // Performs the post-settings load tasks required to establish the changes in memory. It is
        // the responsibility of the performer to check that the step is valid!
        //
        public void Apply(int step)
        {
        }

        #endregion

        #region ISerializable implementation

        /// <summary>
        /// Elements must come in exactly the order WriteXml writes them, since each
        /// ReadElementString expects its own name at the current position. A missing element or
        /// unparsable text throws, leaving the properties read before it already changed.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            r.ReadStartElement("Importation");

            r.ReadStartElement("Images");

            // Boolean.Parse accepts "True" or "False" in any letter case, ignoring surrounding
            // white space.
            ThreeD = Boolean.Parse(r.ReadElementString("ThreeD"));
            // Numbers are parsed with the invariant culture, matching how WriteXml formats them,
            // so files read the same under any system locale.
            Width = Int32.Parse(r.ReadElementString("Width"), CultureInfo.InvariantCulture);
            Height = Int32.Parse(r.ReadElementString("Height"), CultureInfo.InvariantCulture);
            BandCount = Int32.Parse(r.ReadElementString("BandCount"), CultureInfo.InvariantCulture);
            // Enum.Parse here is case-sensitive and needs a member name as written by ToString,
            // such as ntUInt8; a numeric string is also accepted and converted to the enum.
            PixelDataType = (NumericTypeEnum)Enum.Parse(typeof(NumericTypeEnum), r.ReadElementString("PixelDataType"));
            Color = Boolean.Parse(r.ReadElementString("Color"));
            // Taken as stored; an empty element gives an empty string, not the default "RGB".
            ColorSpace = r.ReadElementString("ColorSpace");
            HeaderSize = Int32.Parse(r.ReadElementString("HeaderSize"), CultureInfo.InvariantCulture);
            Interleaved = Boolean.Parse(r.ReadElementString("Interleaved"));
            SwapBytes = Boolean.Parse(r.ReadElementString("SwapBytes"));

            r.ReadEndElement();

            r.ReadEndElement();
        }

        //
        // Save
        //
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Importation");

            w.WriteStartElement("Images");

            w.WriteElementString("ThreeD", ThreeD.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("Width", Width.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("Height", Height.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("BandCount", BandCount.ToString(CultureInfo.InvariantCulture));
            // Written by member name, which is the form ReadXml parses back.
            w.WriteElementString("PixelDataType", PixelDataType.ToString());
            w.WriteElementString("Color", Color.ToString(CultureInfo.InvariantCulture));
            // A null color space is written as "RGB", the same as the field default, so the file
            // always holds a value for ReadXml.
            w.WriteElementString("ColorSpace", ColorSpace != null ? ColorSpace.ToString(CultureInfo.InvariantCulture) : "RGB");
            w.WriteElementString("HeaderSize", HeaderSize.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("Interleaved", Interleaved.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("SwapBytes", SwapBytes.ToString(CultureInfo.InvariantCulture));

            // Closes Images first, then the outer Importation element, mirroring the two
            // ReadEndElement calls in ReadXml.
            w.WriteFullEndElement();

            w.WriteFullEndElement();
        }

        #endregion

        #endregion

        #region Private fields

        private bool m_threeD = false;
        /// <summary>
        /// The default starting image is 1024 by 768 with one band of ntUInt8 pixels, no header,
        /// interleaved bands and no byte swapping.
        /// </summary>
        private int m_width = 1024;
        private int m_height = 768;
        private int m_bandCount = 1;
        private NumericTypeEnum m_pixelDataType = NumericTypeEnum.ntUInt8;
        private bool m_color = false;
        private string m_colorSpace = "RGB";

        private int m_headerSize = 0;
        private bool m_interleaved = true;
        private bool m_swapBytes = false;

        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;

        #endregion
    }
}
