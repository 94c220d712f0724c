using System;
using System.IO;
using System.Xml;

using Jaltevio.System;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Xml reader that reports if the xml file being read is the default settings
    /// file or one stored in a project.
    /// </summary>
    public class XmlTextReader : System.Xml.XmlTextReader
    {
        /// <summary>
        /// Fixed at construction. Settings classes use it to decide whether to read a section or
        /// skip it.
        /// </summary>
        private bool m_isDefaultSettings;

        /// <summary>
        /// Gets a value indicating whether this instance is default settings.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is default settings; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefaultSettings
        {
            get { return m_isDefaultSettings; }
        }

        /// <summary>
        /// Internal, so code in the same assembly can set it after construction.
        /// </summary>
        internal bool m_isImporting;

        /// <summary>
        /// Gets a value indicating whether this instance is importing an .apr settings
        /// file.
        /// </summary>
        public bool IsImporting
        {
            get { return m_isImporting; }
        }

        /// <summary>
        /// Not set by most constructors. Files.ReadXml compares it against known versions, so it
        /// must be set before sections are read.
        /// </summary>
        private Version m_version;

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		public Version Version
        {
          get { return m_version; }  
          set { m_version = value; }  
        }


		/// <summary>
		/// Creates an instance of XmlTextReader with the specified URL.
		/// </summary>
		/// <param name="fileName">URL for the file containing the XML data. The file must exist locally.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
        public XmlTextReader(string fileName, bool isDefault) : base(fileName)
        {
            m_isDefaultSettings = isDefault;
            m_isImporting = false;

            // Moves onto the first node so callers can check NodeType and Name at once, as after a
            // Read call.
            if (NodeType == XmlNodeType.None)
                Read();
        }

		/// <summary>
		/// Creates an instance of XmlTextReader with the specified TextReader.
		/// </summary>
		/// <param name="reader">TextReader containing the XML data to read.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
        public XmlTextReader(TextReader reader, bool isDefault) : base(reader)
        {
            m_isDefaultSettings = isDefault;
            m_isImporting = false;

            if (NodeType == XmlNodeType.None)
                Read();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="XmlTextReader"/> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="isDefault">if set to <c>true</c> [is default].</param>
        public XmlTextReader(XmlReader reader, bool isDefault) : base(GetStringReader(reader))
        {
            m_isDefaultSettings = isDefault;
            // Only the importing flag is copied from a wrapping reader, not its Version. Set
            // Version again if callers need it.
            m_isImporting = reader is XmlTextReader ? (reader as XmlTextReader).IsImporting : false;
        }

		/// <summary>
		/// Creates an instance of XmlTextReader with the specified stream.
		/// </summary>
		/// <param name="stream">Stream containing the XML data to read.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
        public XmlTextReader(Stream stream, bool isDefault) : base(stream)
        {
            m_isDefaultSettings = isDefault;
            m_isImporting = false;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlTextReader"/> class.
		/// </summary>
		/// <param name="xmlFragment">The XML fragment to parse.</param>
		/// <param name="fragType">Type of the XML fragment.</param>
		/// <param name="context">The <see cref="XmlParserContext"/> in which the fragment resides.</param>
		/// <param name="model">Reader whose settings flags and version are copied.</param>
		public XmlTextReader(string xmlFragment, XmlNodeType fragType, XmlParserContext context, XmlTextReader model) : base(xmlFragment, fragType, context)
        {
          // Throws if model is null. All three flags are copied so a fragment reads like the file
          // it came from.
          m_isDefaultSettings = model.IsDefaultSettings;
		  m_isImporting = model.IsImporting;
		  m_version = model.Version;
        }

        /// <summary>
        /// Gets the string reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        private static StringReader GetStringReader(XmlReader reader)
        {
            // ReadOuterXml on a fresh reader returns nothing. Advancing first makes it copy the
            // first element.
            if (reader.NodeType == XmlNodeType.None)
                reader.MoveToContent();

            // Copies only the current element and its children and moves the source reader past
            // them.
            return new StringReader(reader.ReadOuterXml());  
        }
    }
}
