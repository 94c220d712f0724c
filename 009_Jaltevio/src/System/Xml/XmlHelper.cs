using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using Jaltevio.Geometry;
using System.Drawing;

namespace Jaltevio.System.Xml
{
    /// <summary>
    /// Contains helper methods for xml processing
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// Adds a simple element to the XML file
        /// </summary>
        /// <param name="element">Element where the simple element is added</param>
        /// <param name="childName">Name of the child element</param>
        /// <param name="childValue">Value of the child element</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddElementWithTextValue(XmlElement element, string childName, string childValue)
        {
            // The child is created by the parent's own document, because a node from a different
            // document could not be appended.
            var childElement = element.OwnerDocument.CreateElement(childName);
            childElement.AppendChild(element.OwnerDocument.CreateTextNode(childValue));
            element.AppendChild(childElement);
            return childElement;
        }

        /// <summary>
        /// Reads the text of the element at xpath. Returns null when that element is missing or has
        /// no text child.
        /// </summary>
        public static string ReadText(XPathNavigator node, string xpath)
        {
            XPathNavigator child = node.SelectSingleNode(xpath);
            if (child == null) return null;

            // Only the first text child is returned. An element with no text child yields null,
            // the same result as a missing element.
            XPathNodeIterator textNodes = child.SelectChildren(XPathNodeType.Text);
            if (textNodes.MoveNext())
            {
                return textNodes.Current.Value;
            }

            return null;
        }

        /// <summary>
        /// Add stringlist to element
        /// </summary>
        /// <param name="element">Element where the stringlist element is added</param>
        /// <param name="listName">Name for the stringlist element</param>
        /// <param name="stringList">String enumeration</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddStringList(XmlElement element, string listName, IEnumerable<string> stringList)
        {
            var stringListElement = element.OwnerDocument.CreateElement(listName);
            foreach (var str in stringList)
            {
                AddElementWithTextValue(stringListElement, "Item",  str);
            }
            // Attached only after all items are added, so a failure while enumerating the strings
            // leaves the parent element unchanged.
            element.AppendChild(stringListElement);
            return stringListElement;
        }

        public static List<string> ReadStringList(XPathNavigator node, string xpath) 
        {
            var stringListElement = node.SelectSingleNode(xpath);
            if (stringListElement == null) return null;

            // A list element that is present but has no children gives an empty list, while a
            // missing element gives null. This lets callers tell a saved empty list from one never
            // saved.
            var stringList = new List<string>();

            XPathNodeIterator strings = stringListElement.SelectChildren(XPathNodeType.Element);
            while (strings.MoveNext()) 
            {
                // Value is the concatenated text of the child element and all its descendants.
                // Every child element counts, whatever its name, not just "Item".
                stringList.Add(strings.Current.Value); 
            }
            
            return stringList;
        }

        /// <summary>
        /// Adds 2D point element
        /// </summary>
        /// <param name="element">Element where the point element is added</param>
        /// <param name="childName">Name for the point element</param>
        /// <param name="point">Point structure</param>
        /// <returns>Newly added element</returns>
        public static XmlElement Add2DPointElement(XmlElement element, string childName, Point point)
        {
            // Written as "(X,Y)", the form ReadNullable2DPoint expects.
            var pointElement = element.OwnerDocument.CreateElement(childName);
            var textValue = string.Format("({0},{1})", point.X, point.Y);
            pointElement.AppendChild(element.OwnerDocument.CreateTextNode(textValue));
            element.AppendChild(pointElement);
            return pointElement;
        }

        /// <summary>
        /// Reads 2D nullable Point element 
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <returns>Nullable Point</returns>
        public static Point? ReadNullable2DPoint(XPathNavigator node, string xpath)
        {
            var pointElement = node.SelectSingleNode(xpath);
            if (pointElement == null) return null;

            // Trimmed so whitespace around the parentheses is accepted.
            var writtenPoint = pointElement.InnerXml.Trim();
            if (writtenPoint.StartsWith("(") && writtenPoint.EndsWith(")")) 
            {
                // Strips the parentheses and splits the rest, so "(3,-4)" becomes "3" and "-4".
                // Any other number of parts, or a part that is not an int, gives null.
                var point = writtenPoint.Substring(1, writtenPoint.Length - 2).Split(',');
                if (point.Length == 2) 
                {
                    int x, y;
                    if (int.TryParse(point[0], out x) &&
                        int.TryParse(point[1], out y))
                    {
                        return new Point(x, y);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds 2D point list
        /// </summary>
        /// <param name="element">Element where the point list element is added</param>
        /// <param name="listName">Name for the list element</param>
        /// <param name="pointList">Points enumeration</param>
        /// <returns>Newly added list element</returns>
        public static XmlElement Add2DPointList(XmlElement element, string listName, IEnumerable<Point> pointList)
        {
            var pointListElement = element.OwnerDocument.CreateElement(listName);
            foreach (var point in pointList)
            {
                Add2DPointElement(pointListElement, "Item", point);
            }
            element.AppendChild(pointListElement);
            return pointListElement;
        }

        /// <summary>
        /// Read 2D point list.
        /// </summary>
        public static List<Point> Read2DPointList(XPathNavigator node, string xpath)
        {
            var pointListElement = node.SelectSingleNode(xpath);
            if (pointListElement == null) return null;

            var pointList = new List<Point>();

            XPathNodeIterator points = pointListElement.SelectChildren(XPathNodeType.Element);
            while (points.MoveNext())
            {
                // "." selects the current item element itself.
                var pt = ReadNullable2DPoint(points.Current, ".");
                // Items that do not parse as a point are skipped rather than ending the read.
                if (pt == null) continue;

                pointList.Add(pt.Value);
            }

            return pointList;
        }

        /// <summary>
        /// Adds 2D point element
        /// </summary>
        /// <param name="element">Element where the point element is added</param>
        /// <param name="childName">Name for the point element</param>
        /// <param name="point">Point structure</param>
        /// <returns>Newly added element</returns>
        public static XmlElement Add2DPointElement(XmlElement element, string childName, PointF point)
        {
            var pointElement = element.OwnerDocument.CreateElement(childName);
            var textValue = string.Format(CultureInfo.InvariantCulture, "({0},{1})", point.X, point.Y);
            pointElement.AppendChild(element.OwnerDocument.CreateTextNode(textValue));
            element.AppendChild(pointElement);
            return pointElement;
        }

        /// <summary>
        /// Reads 2D nullable PointF element 
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <returns>Nullable PointF</returns>
        public static PointF? ReadNullable2DPointF(XPathNavigator node, string xpath)
        {
            var pointElement = node.SelectSingleNode(xpath);
            if (pointElement == null) return null;

            var writtenPoint = pointElement.InnerXml.Trim();
            if (writtenPoint.StartsWith("(") && writtenPoint.EndsWith(")"))
            {
                var point = writtenPoint.Substring(1, writtenPoint.Length - 2).Split(',');
                if (point.Length == 2)
                {
                    float x, y;
                    if (float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                        float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                    {
                        return new PointF(x, y);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds Coordinates element
        /// </summary>
        /// <param name="element">Element where the point element is added</param>
        /// <param name="childName">Name for the point element</param>
        /// <param name="point">Point structure</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddCoordinatesFElement(XmlElement element, string childName, CoordinatesF point)
        {
            var pointElement = element.OwnerDocument.CreateElement(childName);

            string textValue;
            // Only XY and XYZ are written, and ReadCoordinatesF tells them apart by their count of
            // two or three parts.
            if (point.Axes == AxisEnum.XY)
            {
                textValue = string.Format(CultureInfo.InvariantCulture, "({0},{1})", point.X, point.Y);
            }
            else if (point.Axes == AxisEnum.XYZ)
            {
                textValue = string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", point.X, point.Y, point.Z);
            }
            else
            {
                // Thrown before anything is appended, so the parent element is left unchanged.
                throw new ArgumentException("Only aXY and aXYZ axes are supported");
            }
            pointElement.AppendChild(element.OwnerDocument.CreateTextNode(textValue));
            element.AppendChild(pointElement);
            return pointElement;
        }

        /// <summary>
        /// Read Coordinates element
        /// </summary>
        public static CoordinatesF ReadCoordinatesF(XPathNavigator node, string xpath)
        {
            var pointElement = node.SelectSingleNode(xpath);
            // A missing element gives null instead of throwing.
            if (pointElement == null) return null;

            var writtenPoint = pointElement.InnerXml.Trim();
            if (writtenPoint.StartsWith("(") && writtenPoint.EndsWith(")"))
            {
                // Two parts give XY coordinates and three give XYZ. Any other count, or a part
                // that fails to parse, returns null.
                var point = writtenPoint.Substring(1, writtenPoint.Length - 2).Split(',');
                if (point.Length == 2)
                {
                    float x, y;
                    if (float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                        float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                    {
                        return new CoordinatesF(x, y);
                    }
                }
                else if (point.Length == 3)
                {
                    float x, y, z;
                    if (float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                        float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y) &&
                        float.TryParse(point[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
                    {
                        return new CoordinatesF(x, y, z);
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Adds Coordinates list
        /// </summary>
        /// <param name="element">Element where the point list element is added</param>
        /// <param name="listName">Name for the list element</param>
        /// <param name="pointList">Points enumeration</param>
        /// <returns>Newly added list element</returns>
        public static XmlElement AddCoordinatesFList(XmlElement element, string listName, IEnumerable<CoordinatesF> pointList)
        {
            var pointListElement = element.OwnerDocument.CreateElement(listName);
            foreach (var point in pointList)
            {
                AddCoordinatesFElement(pointListElement, "Item", point);
            }
            // The list element is attached only after every item was built, so if an item with
            // unsupported axes throws, the parent element is left unchanged.
            element.AppendChild(pointListElement);
            return pointListElement;
        }

        /// <summary>
        /// Read Coordinates list
        /// </summary>
        public static List<CoordinatesF> ReadCoordinatesFList(XPathNavigator node, string xpath)
        {
            var pointListElement = node.SelectSingleNode(xpath);
            if (pointListElement == null) return null;

            var pointList = new List<CoordinatesF>();

            XPathNodeIterator points = pointListElement.SelectChildren(XPathNodeType.Element);
            while (points.MoveNext())
            {
                var pt = ReadCoordinatesF(points.Current, ".");
                // The cast to object makes this a plain reference test, so any == operator that
                // CoordinatesF may overload is bypassed. Items whose text does not parse are
                // dropped, so the list can be shorter than the number of child elements.
                if ((object)pt == null) continue;

                pointList.Add(pt);
            }

            return pointList;
        }

        /// <summary>
        /// Reads optional int value from xml
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <returns>Nullable int</returns>
        public static int? ReadNullableInt(XPathNavigator node, string xpath)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) return null;

            int val;
            // Text that is not an int, or lies outside the int range, gives null rather than an
            // exception.
            if(int.TryParse(element.InnerXml, out val)) 
            {
                return val;
            }
            return null;
        }

        /// <summary>
        /// Reads mandatory int value from xml
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <returns>int</returns>
        public static int ReadInt(XPathNavigator node, string xpath)
        {
            var element = node.SelectSingleNode(xpath);
            // A missing node throws. Text that is not an int makes int.Parse throw FormatException
            // or OverflowException.
            if (element == null) throw new Jaltevio.System.Exception("Cannot find node " + xpath);

            return int.Parse(element.InnerXml);
        }

        /// <summary>
        /// Adds int number element
        /// </summary>
        /// <param name="xmlElement">Element where the int element is added</param>
        /// <param name="childName">Name of the int element</param>
        /// <param name="value">Value of the int</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddElementWithIntValue(XmlElement xmlElement, string childName, int value)
        {
            // new CultureInfo("") is the invariant culture, so the text does not depend on the
            // user's regional settings.
            return XmlHelper.AddElementWithTextValue(xmlElement, childName, value.ToString(new CultureInfo("")));
        }

        /// <summary>
        /// Try to read float value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <param name="value">Value reference</param>
        /// <returns>False, if read failed</returns>
        public static bool TryReadFloat(XPathNavigator node, string xpath, ref float value)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) return false;

            float parsedValue;
            // NumberStyles.Float allows surrounding whitespace, a sign, a decimal point and an
            // exponent, but no thousands separators. On failure value is left as it was, so the
            // caller's preset value acts as the default.
            if (float.TryParse(element.InnerXml, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue))
            {
                value = parsedValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads mandatory float value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        public static float ReadFloat(XPathNavigator node, string xpath)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) throw new Jaltevio.System.Exception("Cannot find node " + xpath);

            return float.Parse(element.InnerXml, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads optional float value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        public static float? ReadNullableFloat(XPathNavigator node, string xpath)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) return null;

            float parsedValue;
            if (float.TryParse(element.InnerXml, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue))
            {
                return parsedValue;
            }
            return null;
        }

        /// <summary>
        /// Adds float value
        /// </summary>
        /// <param name="xmlElement">Element where the float element is added</param>
        /// <param name="childName">Name of the float element</param>
        /// <param name="value">Value of the float</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddElementWithFloatValue(XmlElement xmlElement, string childName, float value)
        {
            // The invariant culture gives '.' as the decimal separator, which TryReadFloat,
            // ReadFloat and ReadNullableFloat expect.
            return XmlHelper.AddElementWithTextValue(xmlElement, childName, value.ToString(new CultureInfo("")));
        }

        /// <summary>
        /// Try to read double
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <param name="value">Value reference</param>
        /// <returns>False, if read failed</returns>
        public static bool TryReadDouble(XPathNavigator node, string xpath, ref double value)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) return false;

            double parsedValue;
            // On failure value is left as it was, so the caller's preset value acts as the
            // default.
            if (double.TryParse(element.InnerXml, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue))
            {
                value = parsedValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads mandatory double value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        public static double ReadDouble(XPathNavigator node, string xpath)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) throw new Jaltevio.System.Exception("Cannot find node " + xpath);

            return double.Parse(element.InnerXml, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads optional double value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        public static double? ReadNullableDouble(XPathNavigator node, string xpath)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) return null;

            double parsedValue;
            if (double.TryParse(element.InnerXml, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue))
            {
                return parsedValue;
            }
            return null;
        }

        /// <summary>
        /// Adds double value
        /// </summary>
        /// <param name="xmlElement">Element where the double element is added</param>
        /// <param name="childName">Name of the double element</param>
        /// <param name="value">Value of the double</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddElementWithDoubleValue(XmlElement xmlElement, string childName, double value)
        {
            // The invariant culture gives '.' as the decimal separator, which TryReadDouble,
            // ReadDouble and ReadNullableDouble expect.
            return XmlHelper.AddElementWithTextValue(xmlElement, childName, value.ToString(new CultureInfo("")));
        }

        /// <summary>
        /// Reads mandatory double array value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        public static double[] ReadDoubleArray(XPathNavigator node, string xpath)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) throw new Jaltevio.System.Exception("Cannot find node " + xpath);

            // Each comma-separated part must be a number in the invariant culture. One bad part
            // makes double.Parse throw, and no array is returned.
            string[] values = element.InnerXml.Length == 0 ? new string[0] : element.InnerXml.Split(',');
            double[] returnValues = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                returnValues[i] = double.Parse(values[i], CultureInfo.InvariantCulture);
            }

            return returnValues;
        }

        /// <summary>
        /// Adds double array 
        /// </summary>
        /// <param name="xmlElement">Element where the double array element is added</param>
        /// <param name="childName">Name of the double array element</param>
        /// <param name="values">Values of the array</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddElementWithDoubleArray(XmlElement xmlElement, string childName, double[] values)
        {
            string strValue = "";
            for (int i = 0; i < values.Length; i++)
            {
                // Written with the invariant culture so the decimal separator is always '.', which
                // never clashes with the ',' between values. For example, {1.5, -2} gives
                // "1.5,-2".
                strValue += values[i].ToString(CultureInfo.InvariantCulture);
                if (i < values.Length - 1)
                {
                    strValue += ",";
                }
            }

            return XmlHelper.AddElementWithTextValue(xmlElement, childName, strValue);
        }

        /// <summary>
        /// Try to read bool value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <param name="value">Value reference</param>
        /// <returns>False, if read failed</returns>
        public static bool TryReadBoolean(XPathNavigator node, string xpath, ref bool value)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) return false;

            bool parsedValue;
            // bool.TryParse accepts "True" or "False" in any letter case with surrounding
            // whitespace, which covers the text written by AddElementWithBooleanValue. Value is
            // left unchanged on failure.
            if (bool.TryParse(element.InnerXml, out parsedValue))
            {
                value = parsedValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds boolean value
        /// </summary>
        /// <param name="xmlElement">Element where the boolean element is added</param>
        /// <param name="childName">Name of the boolean element</param>
        /// <param name="value">Value of the boolean</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddElementWithBooleanValue(XmlElement xmlElement, string childName, bool value)
        {
            return XmlHelper.AddElementWithTextValue(xmlElement, childName, value.ToString(new CultureInfo("")));
        }

        /// <summary>
        /// Adds color value
        /// </summary>
        /// <param name="xmlElement">Element where the color element is added</param>
        /// <param name="childName">Name of the color element</param>
        /// <param name="value">Value of the color</param>
        /// <returns>Newly added element</returns>
        public static XmlElement AddElementWithColorValue(XmlElement xmlElement, string childName, Color value)
        {
            // Named colours are saved by name and all others as the signed 32-bit ARGB value. For
            // example, alpha 255, red 0, green 0, blue 128 is 0xFF000080 and is written as
            // -16777088.
            if (value.IsNamedColor)
            {
                return AddElementWithTextValue(xmlElement, childName, value.Name);
            }
            return AddElementWithIntValue(xmlElement, childName, value.ToArgb());
        }

        /// <summary>
        /// Try to read color value
        /// </summary>
        /// <param name="node">Node to read from</param>
        /// <param name="xpath">xpath to the element</param>
        /// <param name="value">Value reference</param>
        /// <returns>False, if read failed</returns>
        public static bool TryReadColor(XPathNavigator node, string xpath, ref Color value)
        {
            var element = node.SelectSingleNode(xpath);
            if (element == null) return false;

            int colorValue;
            // The integer form is tried first, and only text that is not an integer is looked up
            // as a colour name. These are the two forms AddElementWithColorValue writes.
            if (int.TryParse(element.InnerXml, NumberStyles.Integer, CultureInfo.InvariantCulture, out colorValue))
            {
                // A colour read from its integer form is never a named colour, even when its ARGB
                // value equals one.
                value = Color.FromArgb(colorValue);
            }
            else
            {
                // maybe written as named color 
                Color namedColor = Color.FromName(element.InnerXml);
                // if color is not known, it is not a known color
                if (!namedColor.IsKnownColor) return false;
                value = namedColor;
            }
            return true;
        }

        /// <summary>
        /// Adds comment
        /// </summary>
        /// <param name="element">Element where the comment will be added</param>
        /// <param name="text">Text of the comment</param>
        /// <returns>Newly added comment</returns>
        public static XmlComment AddComment(XmlElement element, string text)
        {
            var comment = element.OwnerDocument.CreateComment(text);
            element.AppendChild(comment);
            return comment;
        }

        /// <summary>
        /// Tries to read enum value
        /// </summary>
        public static bool TryReadEnumValue<T>(XPathNavigator node, string xpath, ref T value) where T : struct, IComparable, IFormattable, IConvertible
        {
            var enumElem = node.SelectSingleNode(xpath);
            if (enumElem == null) return false;

            try
            {
                // Enum.Parse is case-sensitive. It also accepts a numeric string, even one not
                // defined in the enum, and a comma-separated list of names for flag enums. Any
                // exception, including one from a T that is not an enum, becomes a false return
                // and leaves value unchanged.
                T tempEnumValue =
                    (T)Enum.Parse(typeof(T), enumElem.InnerXml);
                value = tempEnumValue;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds enum value
        /// </summary>
        /// <typeparam name="T">Enum type value</typeparam>
        /// <param name="rootElem">Root element where the enum element will be added</param>
        /// <param name="childName">Name of the enum element</param>
        /// <param name="value">Value of the enum</param>
        public static void AddElementWithEnumValue<T>(XmlElement rootElem, string childName, T value) where T : struct, IComparable, IFormattable, IConvertible
        {
            XmlHelper.AddElementWithTextValue(rootElem,
                                                childName,
                                                value.ToString(CultureInfo.InvariantCulture));
        }

    }//class
}//namespace
