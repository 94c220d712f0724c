/*
 * Builds and parses small XML values. Each Add method creates a node through the parent's owner
 * document, attaches it and returns it. Each Read method selects one node by XPath and parses its
 * inner XML. Reads return null or false when the node is missing or its text does not parse.
 * Points are stored as "(x,y)" text, which the point readers take apart.
 */
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Jaltevio.Classification.RandomForest {

	public static class XmlHelper {
		#region Methods

		public static XmlElement AddElementWithTextValue(XmlElement element, string childName, string childValue) {
			XmlElement child = element.OwnerDocument.CreateElement(childName);
			child.AppendChild(element.OwnerDocument.CreateTextNode(childValue));
			element.AppendChild(child);
			return child;
		}

		public static XmlElement AddPointElement(XmlElement element, string childName, Point point) {
			XmlElement child = element.OwnerDocument.CreateElement(childName);
			// No culture is given here, so the current culture formats the integers; Point(3,-4)
			// becomes "(3,-4)".
			string childValue = string.Format("({0},{1})", point.X, point.Y);
			child.AppendChild(element.OwnerDocument.CreateTextNode(childValue));
			element.AppendChild(child);
			return child;
		}

		public static XmlElement AddPointElement(XmlElement element, string childName, PointF point) {
			XmlElement child = element.OwnerDocument.CreateElement(childName);
			// Invariant culture keeps '.' as the decimal mark, so the comma stays free to separate
			// X from Y, as in "(1.5,2)".
			string childValue = string.Format(CultureInfo.InvariantCulture, "({0},{1})", point.X, point.Y);
			child.AppendChild(element.OwnerDocument.CreateTextNode(childValue));
			element.AppendChild(child);
			return child;
		}

		/// <summary>
		/// Returns null both when the node is missing and when its text is not an integer under the
		/// current culture.
		/// </summary>
		public static int? ReadNullableInt(XPathNavigator node, string xpath) {
			XPathNavigator child = node.SelectSingleNode(xpath);
			if (child == null) {
				return null;
			}
			int value;
			if (int.TryParse(child.InnerXml, out value)) {
				return value;
			}
			return null;
		}

		public static Point? ReadNullablePoint(XPathNavigator node, string xpath) {
			XPathNavigator child = node.SelectSingleNode(xpath);
			if (child == null) {
				return null;
			}
			string s = child.InnerXml.Trim();
			// The trimmed text must be wrapped in parentheses, and its inside must split on commas
			// into exactly two integers. "(3,-4)" gives 3 and -4, while "(1,2,3)" has three parts
			// and yields null.
			if (s.StartsWith("(") && s.EndsWith(")")) {
				string[] xy = s.Substring(1, s.Length - 2).Split(new char[] { ',' });
				int x, y;
				if (xy.Length == 2
					&& int.TryParse(xy[0], out x)
					&& int.TryParse(xy[1], out y)) {
						return new Point(x, y);
				}
			}
			return null;
		}

		public static PointF? ReadNullablePointF(XPathNavigator node, string xpath) {
			XPathNavigator child = node.SelectSingleNode(xpath);
			if (child == null) {
				return null;
			}
			string s = child.InnerXml.Trim();
			if (s.StartsWith("(") && s.EndsWith(")")) {
				// Same rule as for integer points, with each part parsed as an invariant-culture
				// float to match AddPointElement for PointF.
				string[] xy = s.Substring(1, s.Length - 2).Split(new char[] { ',' });
				float x, y;
				if (xy.Length == 2
					&& float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
						return new PointF(x, y);
				}
			}
			return null;
		}

		public static XmlElement AddPointList(XmlElement element, string listName, IEnumerable<Point> pointList) {
			XmlElement list = element.OwnerDocument.CreateElement(listName);
			// Each point becomes an "Item" child, filled in before the list element is attached to
			// the parent.
			foreach (Point p in pointList) {
				AddPointElement(list, "Item", p);
			}
			element.AppendChild(list);
			return list;
		}

		public static List<Point> ReadPointList(XPathNavigator node, string xpath) {
			XPathNavigator child = node.SelectSingleNode(xpath);
			// A missing list node gives null, while a list node with no items gives an empty list.
			if (child == null) {
				return null;
			}
			List<Point> pointList = new List<Point>();
			XPathNodeIterator iterator = child.SelectChildren(XPathNodeType.Element);
			while (iterator.MoveNext()) {
				// "." selects the item element itself; items whose text is not a valid point are
				// skipped silently.
				Point? p = ReadNullablePoint(iterator.Current, ".");
				if (p != null) {
					pointList.Add(p.Value);
				}
			}
			return pointList;
		}

		/// <summary>
		/// On failure, value is left untouched, so the caller's default survives.
		/// </summary>
		public static bool TryReadFloat(XPathNavigator node, string xpath, ref float value) {
			XPathNavigator child = node.SelectSingleNode(xpath);
			if (child == null) {
				return false;
			}
			float result;
			if (float.TryParse(child.InnerXml, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) {
				value = result;
				return true;
			}
			return false;
		}
		
		public static XmlElement AddElementWithFloatValue(XmlElement xmlElement, string childName, float value) {
			// An empty culture name means the invariant culture, which matches the invariant
			// parsing in TryReadFloat.
			return XmlHelper.AddElementWithTextValue(xmlElement, childName, value.ToString(new CultureInfo("")));
		}

		public static bool TryReadBoolean(XPathNavigator node, string xpath, ref bool value) {
			XPathNavigator child = node.SelectSingleNode(xpath);
			if (child == null) {
				return false;
			}
			bool result;
			// bool.TryParse ignores case, so it reads back the "True" or "False" that
			// AddElementWithBooleanValue writes.
			if (bool.TryParse(child.InnerXml, out result)) {
				value = result;
				return true;
			}
			return false;
		}
		
		public static XmlElement AddElementWithBooleanValue(XmlElement xmlElement, string childName, bool value) {
			return XmlHelper.AddElementWithTextValue(xmlElement, childName, value.ToString(new CultureInfo("")));
		}
		
		public static XmlAttribute AddAttribute(XmlElement xmlElement, string attributeName, string attributeValue) {
			XmlAttribute newAttribute = xmlElement.OwnerDocument.CreateAttribute(attributeName);
			newAttribute.Value = attributeValue;
			// SetAttributeNode replaces any existing attribute of the same name rather than adding
			// a second one.
			xmlElement.SetAttributeNode(newAttribute);
			return newAttribute;
		}
		#endregion
	}
}
