using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Jaltevio.System.Localization;

namespace Jaltevio.System.Xml
{
	/// <summary>
	/// Provides helper functions for reading and writing XML files.
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// Parser context.
		/// </summary>
		private static XmlParserContext m_context = new XmlParserContext(null, new XmlNamespaceManager(new NameTable()), null, XmlSpace.None);

		/// <summary>
		/// Returns an XML reader based on the specified XML string.
		/// </summary>
		/// <param name="r">Reader from which the resulting reader is to be created.</param>
		/// <param name="xml">XML string.</param>
		/// <returns>XML reader</returns>
		public static XmlTextReader GetXmlReader(XmlReader r, string xml)
		{
			object[] parameters;
			Type[] types;
			XmlTextReader xmlTextReader;
			String readerTypeName = "Aphelion4.Settings.XmlTextReader";
			// This reader type is recognised by its full name, so no compile-time reference to its
			// assembly is needed. It is rebuilt through its four-argument constructor that also
			// takes the original reader. Every other reader becomes a plain XmlTextReader, and all
			// of them share the one static parser context.
			if (r != null && r.GetType().FullName == readerTypeName)
			{
				types = new Type[]
				{
					typeof(string),
					typeof(XmlNodeType),
					typeof(XmlParserContext),
					Jaltevio.System.Helper.GetType(readerTypeName)
				};
				ConstructorInfo constructor = r.GetType().GetConstructor(types);
				parameters = new object[]
				{
					xml,
					XmlNodeType.Element,
					Helper.m_context,
					r
				};
				xmlTextReader = (XmlTextReader)constructor.Invoke(parameters);
			}
			else
			{
				xmlTextReader = new XmlTextReader(xml, XmlNodeType.Element, Helper.m_context);
			}
			// Whitespace is dropped before the first Read, so the returned reader already stands
			// on the first element rather than on leading whitespace.
			xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
			xmlTextReader.Read();
			return xmlTextReader;
		}

		/// <summary>
		/// Returns an XML reader based on the specified XML string.
		/// </summary>
		/// <param name="xml">XML string.</param>
		/// <returns>XML reader.</returns>
		public static XmlTextReader GetXmlReader(string xml)
		{
			return Helper.GetXmlReader(null, xml);
		}

		/// <summary>
		/// Returns an XML document containing the XML code from the specified XML reader.
		/// </summary>
		/// <param name="r">XML reader.</param>
		/// <returns>XML document.</returns>
		public static XmlTextReader GetOuterXmlReader(XmlReader r)
		{
			// ReadOuterXml consumes the current element, which leaves r positioned after it.
			return Helper.GetXmlReader(r, r.ReadOuterXml());
		}

		/// <summary>
		/// Opens a memory stream and a XML writer to that stream.
		/// </summary>
		/// <param name="ms">Output memory stream.</param>
		/// <returns>Memory XML Writer.</returns>
		public static XmlTextWriter GetMemoryXmlWriter(ref MemoryStream ms)
		{
			ms = new MemoryStream();
			// This UTF-8 encoding must match the decoding in WriteMemoryXmlWriter.
			return new XmlTextWriter(ms, new UTF8Encoding(false));
		}

		/// <summary>
		/// Write the memory stream to a specified XML writer and close the memory stream.
		/// </summary>
		/// <param name="w">Output XML writer.</param>
		/// <param name="mw">Memory XML writer.</param>
		/// <param name="ms">Memory stream.</param>
		public static void WriteMemoryXmlWriter(XmlWriter w, XmlWriter mw, MemoryStream ms)
		{
			// The memory writer is closed first so that everything it buffered reaches the stream
			// before the buffer is read.
			mw.Close();
			ms.Close();
			XmlTextReader r = new XmlTextReader(Encoding.UTF8.GetString(ms.ToArray()), XmlNodeType.Element, m_context);
			r.Read();
			// With defattr false, default attributes from a DTD or schema are not copied.
			w.WriteNode(r, false);
		}

		/// <summary>
		/// Writes the start of the specified element, followed by the 
		/// name and value of the specified LIString object, and ends the 
		/// element.
		/// </summary>
		/// <param name="w">Reference to the XML writer.</param>
		/// <param name="elementName">Name of the XML element.</param>
		/// <param name="liString">The LIString object (may be a null reference).</param>
		public static void WriteElementLIString(XmlWriter w, string elementName, LIString liString)
		{
			w.WriteStartElement(elementName);
			// A null LIString still writes an empty element, which ReadElementLIString reads back
			// as null.
			if ((object)liString != null)
			{
				w.WriteAttributeString("Value", liString.Value);
				// IsLocalizable is written only when it is false, because the readers treat a
				// missing attribute as true.
				if (!liString.IsLocalizable)
				{
					bool optimized = liString.IsLocalizable;
					w.WriteAttributeString("IsLocalizable", optimized.ToString());
				}
			}
			w.WriteEndElement();
		}

		/// <summary>
		/// Reads an LIString object at the current position of the specified XML reader.
		/// </summary>
		/// <param name="r">Reference to the XML reader.</param>
		/// <param name="elementName">Name of the XML element.</param>
		/// <returns>The LIString object (may be a null reference).</returns>
		public static LIString ReadElementLIString(XmlReader r, string elementName)
		{
			bool optimized;
			string isLocalizableAttributeValue;
			// Attributes are read before ReadStartElement, which moves the reader off the element.
			// A missing Value still consumes the start tag and returns null.
			string valueAttributeValue = r.GetAttribute("Value");
			isLocalizableAttributeValue = r.GetAttribute("IsLocalizable");
			r.ReadStartElement(elementName);
			if (valueAttributeValue == null)
			{
				return null;
			}
			if (isLocalizableAttributeValue == null)
			{
				optimized = true;
			}
			else
			{
				// Convert.ChangeType accepts "True" and "False" in any case, and any other text
				// throws a FormatException.
				optimized = (bool)Convert.ChangeType(isLocalizableAttributeValue, typeof(bool));
			}
			return new LIString(valueAttributeValue, optimized);
		}

		/// <summary>
		/// Writes the specified attribute with the name and value of the specified LIString object.
		/// </summary>
		/// <param name="w">Reference to the XML writer.</param>
		/// <param name="attributeName">Name of the XML element.</param>
		/// <param name="liString">The LIString object (cannot be a null reference).</param>
		public static void WriteAttributeLIString(XmlWriter w, string attributeName, LIString liString)
		{
			w.WriteAttributeString(attributeName, liString.Value);
			// As with elements, IsLocalizable is written only when false.
			if (!liString.IsLocalizable)
			{
				bool optimized = liString.IsLocalizable;
				w.WriteAttributeString("IsLocalizable", optimized.ToString());
			}
		}

		/// <summary>
		/// Reads an LIString object from the specified attribute.
		/// </summary>
		/// <param name="r">Reference to the XML reader.</param>
		/// <param name="attributeName">Name of the attribute name.</param>
		/// <returns>The LIString object (may be a null reference).</returns>
		public static LIString ReadAttributeLIString(XmlReader r, string attributeName)
		{
			bool optimized;
			LIString liString;
			string isLocalizableAttributeValue;
			// Unlike ReadElementLIString, this does not move the reader.
			string valueAttributeValue = r.GetAttribute(attributeName);
			isLocalizableAttributeValue = r.GetAttribute("IsLocalizable");
			if (valueAttributeValue == null)
			{
				liString = null;
			}
			else
			{
				if (isLocalizableAttributeValue == null)
				{
					optimized = true;
				}
				else
				{
					optimized = (bool)Convert.ChangeType(isLocalizableAttributeValue, typeof(bool));
				}
				liString = new LIString(valueAttributeValue, optimized);
			}
			return liString;
		}
	}
}
