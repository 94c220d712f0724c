/*
 * Converts drawing values (rectangles, points, fonts, sizes, colours) and coordinate objects to
 * and from XML elements that hold their fields as attributes, and turns a self-writing object into
 * an XML string. Each Write overload opens an element named tagName, writes one attribute per
 * field formatted with the given provider, and closes it, so the result is an attribute-only
 * element. Each Read overload expects the reader to sit on such an element. It takes the
 * attributes first and only then calls ReadStartElement to move past the tag. A round trip needs
 * the same tag name and the same format provider on both sides.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Drawing;
using Jaltevio.Geometry;

namespace Jaltevio.System.Serialization.Xml
{
    /// <summary>
    /// инструменты Jaltevio.System.Serialization.Xml
    /// </summary>
    /// <seealso cref="Jaltevio.Geometry"/>
    public class Helper
    {
        /// <summary>
        /// Writes the four integers as attributes. Read(ref Rectangle) looks them up by name, so
        /// their order does not matter. Example: a rectangle at 10,20 sized 30 by 40 becomes an
        /// element with X="10" Y="20" Width="30" Height="40".
        /// </summary>
        public static void Write(XmlWriter w, Rectangle value, string tagName, IFormatProvider formatProvider)
        {
            w.WriteStartElement(tagName);

            w.WriteAttributeString("X", value.X.ToString(formatProvider));
            w.WriteAttributeString("Y", value.Y.ToString(formatProvider));
            w.WriteAttributeString("Width", value.Width.ToString(formatProvider));
            w.WriteAttributeString("Height", value.Height.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Same pattern as the rectangle overload, with only X and Y.
        /// </summary>
        public static void Write(XmlWriter w, Point value, string tagName, IFormatProvider formatProvider)
        {
            w.WriteStartElement(tagName);

            w.WriteAttributeString("X", value.X.ToString(formatProvider));
            w.WriteAttributeString("Y", value.Y.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Style and Unit are written with the enum's ToString, so combined styles come out as a
        /// comma list such as "Bold, Italic", which Enum.Parse in the matching Read turns back into
        /// the same flags. GdiVerticalFont is written as True or False, which bool.Parse accepts.
        /// </summary>
        public static void Write(XmlWriter w, Font value, string tagName, IFormatProvider formatProvider)
        {
            w.WriteStartElement(tagName);

            w.WriteAttributeString("Name", value.Name);
            w.WriteAttributeString("Size", value.Size.ToString(formatProvider));
            w.WriteAttributeString("Style", value.Style.ToString());
            w.WriteAttributeString("Unit", value.Unit.ToString());
            w.WriteAttributeString("GdiCharSet", value.GdiCharSet.ToString(formatProvider));
            w.WriteAttributeString("GdiVerticalFont", value.GdiVerticalFont.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Sizes are floats, so the provider decides the decimal separator. Under a culture that
        /// uses a comma, 1.5 is written as "1,5" and must be read back with that same culture.
        /// </summary>
        public static void Write(XmlWriter w, SizeF value, string tagName, IFormatProvider formatProvider)
        {
            w.WriteStartElement(tagName);

            w.WriteAttributeString("Width", value.Width.ToString(formatProvider));
            w.WriteAttributeString("Height", value.Height.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Stores each channel byte (0 to 255) as its own attribute. The matching Read rebuilds the
        /// colour with Color.FromArgb, passing alpha first.
        /// </summary>
        public static void Write(XmlWriter w, Color value, string tagName, IFormatProvider formatProvider)
        {
            w.WriteStartElement(tagName);

            w.WriteAttributeString("R", value.R.ToString(formatProvider));
            w.WriteAttributeString("G", value.G.ToString(formatProvider));
            w.WriteAttributeString("B", value.B.ToString(formatProvider));
            w.WriteAttributeString("A", value.A.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Writes only the axes flagged in Axes, reading each flagged component through .Value. An
        /// unflagged axis gets no attribute at all, which is how the matching Read learns the axis
        /// set. Example: Axes = X | Z yields an element with just X and Z.
        /// </summary>
        public static void Write(XmlWriter w, ICoordinatesD value, string tagName, IFormatProvider formatProvider)
        {
            AxisEnum axes = value.Axes;

            w.WriteStartElement(tagName);

            if ((axes & AxisEnum.X) != 0)
                w.WriteAttributeString("X", value.X.Value.ToString(formatProvider));
            if ((axes & AxisEnum.Y) != 0)
                w.WriteAttributeString("Y", value.Y.Value.ToString(formatProvider));
            if ((axes & AxisEnum.Z) != 0)
                w.WriteAttributeString("Z", value.Z.Value.ToString(formatProvider));
            if ((axes & AxisEnum.T) != 0)
                w.WriteAttributeString("T", value.T.Value.ToString(formatProvider));
            if ((axes & AxisEnum.B) != 0)
                w.WriteAttributeString("B", value.B.Value.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Same as the double overload, for float components.
        /// </summary>
        public static void Write(XmlWriter w, ICoordinatesF value, string tagName, IFormatProvider formatProvider)
        {
            AxisEnum axes = value.Axes;

            w.WriteStartElement(tagName);

            if ((axes & AxisEnum.X) != 0)
                w.WriteAttributeString("X", value.X.Value.ToString(formatProvider));
            if ((axes & AxisEnum.Y) != 0)
                w.WriteAttributeString("Y", value.Y.Value.ToString(formatProvider));
            if ((axes & AxisEnum.Z) != 0)
                w.WriteAttributeString("Z", value.Z.Value.ToString(formatProvider));
            if ((axes & AxisEnum.T) != 0)
                w.WriteAttributeString("T", value.T.Value.ToString(formatProvider));
            if ((axes & AxisEnum.B) != 0)
                w.WriteAttributeString("B", value.B.Value.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Same as the double overload, for integer components.
        /// </summary>
        public static void Write(XmlWriter w, ICoordinates value, string tagName, IFormatProvider formatProvider)
        {
            AxisEnum axes = value.Axes;

            w.WriteStartElement(tagName);

            if ((axes & AxisEnum.X) != 0)
                w.WriteAttributeString("X", value.X.Value.ToString(formatProvider));
            if ((axes & AxisEnum.Y) != 0)
                w.WriteAttributeString("Y", value.Y.Value.ToString(formatProvider));
            if ((axes & AxisEnum.Z) != 0)
                w.WriteAttributeString("Z", value.Z.Value.ToString(formatProvider));
            if ((axes & AxisEnum.T) != 0)
                w.WriteAttributeString("T", value.T.Value.ToString(formatProvider));
            if ((axes & AxisEnum.B) != 0)
                w.WriteAttributeString("B", value.B.Value.ToString(formatProvider));

            w.WriteEndElement();
        }

        /// <summary>
        /// Only the attributes that are present overwrite fields of the passed-in rectangle, so a
        /// missing attribute keeps the caller's old value instead of failing. GetAttribute reads
        /// from the current node, so the reader must already be on the element before this call.
        /// </summary>
        public static void Read(XmlReader r, ref Rectangle value, string tagName, IFormatProvider formatProvider)
        {
            string strX = r.GetAttribute("X"), strY = r.GetAttribute("Y");
            string strWidth = r.GetAttribute("Width"), strHeight = r.GetAttribute("Height");

            if (strX != null)
                value.X = int.Parse(strX, formatProvider);
            if (strY != null)
                value.Y = int.Parse(strY, formatProvider);
            if (strWidth != null)
                value.Width = int.Parse(strWidth, formatProvider);
            if (strHeight != null)
                value.Height = int.Parse(strHeight, formatProvider);

            // Runs after the attributes are read because it moves the reader past the start tag.
            // For the attribute-only elements that the Write overloads produce, this also moves
            // past the whole element.
            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// Partial update, like the rectangle overload: an absent X or Y leaves that field of the
        /// point unchanged.
        /// </summary>
        public static void Read(XmlReader r, ref Point value, string tagName, IFormatProvider formatProvider)
        {
            string strX = r.GetAttribute("X"), strY = r.GetAttribute("Y");

            if (strX != null)
                value.X = int.Parse(strX, formatProvider);
            if (strY != null)
                value.Y = int.Parse(strY, formatProvider);

            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// Unlike the rectangle and point readers, this one requires its numeric and enum
        /// attributes. A missing Size, Style, Unit, GdiCharSet or GdiVerticalFont hands null to a
        /// Parse call, which throws. The incoming value is ignored and replaced by a new Font.
        /// </summary>
        public static void Read(XmlReader r, ref Font value, string tagName, IFormatProvider formatProvider)
        {
            value = new Font(r.GetAttribute("Name"),
                             float.Parse(r.GetAttribute("Size"), formatProvider),
                             (FontStyle)Enum.Parse(typeof(FontStyle), r.GetAttribute("Style")),
                             (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), r.GetAttribute("Unit")),
                             byte.Parse(r.GetAttribute("GdiCharSet"), formatProvider),
                             bool.Parse(r.GetAttribute("GdiVerticalFont")));

            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// Width and Height are both required, and a new SizeF replaces the incoming value.
        /// </summary>
        public static void Read(XmlReader r, ref SizeF value, string tagName, IFormatProvider formatProvider)
        {
            value = new SizeF(float.Parse(r.GetAttribute("Width"), formatProvider), float.Parse(r.GetAttribute("Height"), formatProvider));

            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// All four channels are required, and each must parse to a number from 0 to 255, otherwise
        /// Color.FromArgb throws.
        /// </summary>
        public static void Read(XmlReader r, ref Color value, string tagName, IFormatProvider formatProvider)
        {
            value = Color.FromArgb(int.Parse(r.GetAttribute("A"), formatProvider),
                                   int.Parse(r.GetAttribute("R"), formatProvider),
                                   int.Parse(r.GetAttribute("G"), formatProvider),
                                   int.Parse(r.GetAttribute("B"), formatProvider));

            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// Rebuilds the axis set from which attributes exist. An element with X="1.5" and Z="2"
        /// gives Axes = X | Z and sets only those two components. A null value is replaced by a new
        /// CoordinatesD with no axes, and an existing one is updated through the interface.
        /// </summary>
        public static void Read(XmlReader r, ref ICoordinatesD value, string tagName, IFormatProvider formatProvider)
        {
            AxisEnum axes = AxisEnum.None;

            if (value == null)
                value = new CoordinatesD(AxisEnum.None);

            string strX = r.GetAttribute("X"), strY = r.GetAttribute("Y"), strZ = r.GetAttribute("Z");
            string strT = r.GetAttribute("T"), strB = r.GetAttribute("B");

            axes = strX != null ? axes | AxisEnum.X : axes;
            axes = strY != null ? axes | AxisEnum.Y : axes;
            axes = strZ != null ? axes | AxisEnum.Z : axes;
            axes = strT != null ? axes | AxisEnum.T : axes;
            axes = strB != null ? axes | AxisEnum.B : axes;

            // Axes is assigned before any component, so the component setters run against the
            // final axis set.
            value.Axes = axes;
            if (strX != null)
                value.X = double.Parse(strX, formatProvider);
            if (strY != null)
                value.Y = double.Parse(strY, formatProvider);
            if (strZ != null)
                value.Z = double.Parse(strZ, formatProvider);
            if (strT != null)
                value.T = double.Parse(strT, formatProvider);
            if (strB != null)
                value.B = double.Parse(strB, formatProvider);

            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// Same as the double reader, parsing floats and creating a CoordinatesF when value is
        /// null.
        /// </summary>
        public static void Read(XmlReader r, ref ICoordinatesF value, string tagName, IFormatProvider formatProvider)
        {
            AxisEnum axes = AxisEnum.None;

            if (value == null)
                value = new CoordinatesF(AxisEnum.None);

            string strX = r.GetAttribute("X"), strY = r.GetAttribute("Y"), strZ = r.GetAttribute("Z");
            string strT = r.GetAttribute("T"), strB = r.GetAttribute("B");

            axes = strX != null ? axes | AxisEnum.X : axes;
            axes = strY != null ? axes | AxisEnum.Y : axes;
            axes = strZ != null ? axes | AxisEnum.Z : axes;
            axes = strT != null ? axes | AxisEnum.T : axes;
            axes = strB != null ? axes | AxisEnum.B : axes;

            value.Axes = axes;
            if (strX != null)
                value.X = float.Parse(strX, formatProvider);
            if (strY != null)
                value.Y = float.Parse(strY, formatProvider);
            if (strZ != null)
                value.Z = float.Parse(strZ, formatProvider);
            if (strT != null)
                value.T = float.Parse(strT, formatProvider);
            if (strB != null)
                value.B = float.Parse(strB, formatProvider);

            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// Same as the double reader, parsing integers and creating a Coordinates when value is
        /// null.
        /// </summary>
        public static void Read(XmlReader r, ref ICoordinates value, string tagName, IFormatProvider formatProvider)
        {
            AxisEnum axes = AxisEnum.None;

            if (value == null)
                value = new Coordinates(AxisEnum.None);

            string strX = r.GetAttribute("X"), strY = r.GetAttribute("Y"), strZ = r.GetAttribute("Z");
            string strT = r.GetAttribute("T"), strB = r.GetAttribute("B");

            axes = strX != null ? axes | AxisEnum.X : axes;
            axes = strY != null ? axes | AxisEnum.Y : axes;
            axes = strZ != null ? axes | AxisEnum.Z : axes;
            axes = strT != null ? axes | AxisEnum.T : axes;
            axes = strB != null ? axes | AxisEnum.B : axes;

            value.Axes = axes;
            if (strX != null)
                value.X = int.Parse(strX, formatProvider);
            if (strY != null)
                value.Y = int.Parse(strY, formatProvider);
            if (strZ != null)
                value.Z = int.Parse(strZ, formatProvider);
            if (strT != null)
                value.T = int.Parse(strT, formatProvider);
            if (strB != null)
                value.B = int.Parse(strB, formatProvider);

            r.ReadStartElement(tagName);
        }

        /// <summary>
        /// Lets the object write itself through an XmlTextWriter over a StringWriter, then returns
        /// the text the StringWriter holds afterwards.
        /// </summary>
        public static string ToXml(ISerializable value)
        {
            StringWriter w = new StringWriter();

            XmlTextWriter xmlWriter = new XmlTextWriter(w);

            value.WriteXml(xmlWriter);

            return w.ToString( );
        }
    }
}
