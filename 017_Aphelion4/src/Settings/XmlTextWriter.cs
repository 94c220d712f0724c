using System.Text;
using System.IO;
using System.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Xml writer that reports if the file being written will contain the default
    /// settings or settings localized to a project
    /// </summary>
    public class XmlTextWriter : System.Xml.XmlTextWriter
    {
        /// <summary>
        /// Mirrors the reader flag, so sections can choose what to write for default or project
        /// files.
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
        /// Initializes a new instance of the <see cref="XmlTextWriter"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="encoding">Character encoding to use. If encoding is null it writes out the attribute name and the quote character.</param>
        /// <param name="isDefault">if set to <c>true</c> if this file will contain the defualt settings.</param>
        public XmlTextWriter(string fileName, Encoding encoding, bool isDefault)
          : base(fileName, encoding)
        {
            // A null encoding makes the base writer omit the encoding attribute from the XML
            // declaration.
            m_isDefaultSettings = isDefault;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlTextWriter"/> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="isDefault">if set to <c>true</c> if this file will contain the defualt settings.</param>
        public XmlTextWriter(TextWriter writer, bool isDefault)
          : base(writer)
        {
            // The TextWriter's own encoding is used for the output.
            m_isDefaultSettings = isDefault;
        }
    }
}
