/*
 * Wraps the standard XML text reader so each instance also carries settings context: whether
 * default settings are being read, whether an import is in progress, and a Version. The file-name
 * and TextReader constructors advance to the first node at once. The XmlReader constructor copies
 * the source's current subtree into its own text buffer.
 */
using System;
using System.IO;
using System.Xml;

namespace Aphelion4.Settings {

	#region XmlTextReader {class}

	public class XmlTextReader : System.Xml.XmlTextReader {

		#region Member Variables

		private bool m_isDefaultSettings;
		/// <summary>
		/// Internal so code in the same assembly can change import mode; the public IsImporting
		/// property only reads it.
		/// </summary>
		internal bool m_isImporting;
		/// <summary>
		/// Stays null unless set through the Version setter or copied from a model reader by the
		/// fragment constructor.
		/// </summary>
		private Version m_version;

		#endregion

		#region Properties

		public bool IsDefaultSettings {
			get { return this.m_isDefaultSettings; }
		}

		public bool IsImporting {
			get { return this.m_isImporting; }
		}

		public Version Version {
			get { return this.m_version; }
			set { this.m_version = value; }
		}

		#endregion

		#region XmlTextReader {constructors}

		public XmlTextReader(string fileName, bool isDefault)
			: base(fileName) {

			this.m_isDefaultSettings = isDefault;
			this.m_isImporting = false;

			// Reads once so the new reader already sits on its first node; the Stream constructor
			// skips this and leaves the reader unread.
			if (this.NodeType == XmlNodeType.None) {
				this.Read();
			}
		}

		public XmlTextReader(TextReader reader, bool isDefault)
			: base(reader) {

			this.m_isDefaultSettings = isDefault;
			this.m_isImporting = false;

			if (this.NodeType == XmlNodeType.None) {
				this.Read();
			}
		}

		public XmlTextReader(XmlReader reader, bool isDefault)
			: base(GetStringReader(reader)) {

			this.m_isDefaultSettings = isDefault;
			// Import mode carries over only when the source is this subclass; any other XmlReader
			// gives false, and the source's Version is not copied.
			this.m_isImporting = (reader is XmlTextReader) ? ((XmlTextReader)reader).IsImporting : false;
		}

		public XmlTextReader(Stream stream, bool isDefault)
			: base(stream) {

			this.m_isDefaultSettings = isDefault;
			this.m_isImporting = false;
		}

		public XmlTextReader(string xmlFragment, XmlNodeType fragType, XmlParserContext context, XmlTextReader model)
			: base(xmlFragment, fragType, context) {

			// model must be non-null; all three values are taken from it, so a fragment reader
			// keeps the parent reader's context.
			this.m_isDefaultSettings = model.IsDefaultSettings;
			this.m_isImporting = model.IsImporting;
			this.m_version = model.Version;
		}

		#endregion

		#region Private {methods}

		/// <summary>
		/// Positions the source on its first content node if unread, then copies that node and its subtree
		/// as text. This advances the source reader past the copied node.
		/// </summary>
		private static StringReader GetStringReader(XmlReader reader) {
			if (reader.NodeType == XmlNodeType.None) {
				reader.MoveToContent();
			}

			return new StringReader(reader.ReadOuterXml());
		}

		#endregion
	}

	#endregion
}
