/*
 * Wraps the standard XML text writer so that each instance also records whether default settings
 * are being written.
 */
using System.IO;
using System.Text;

namespace Aphelion4.Settings {
	#region XmlTextWriter {class}

	public class XmlTextWriter : System.Xml.XmlTextWriter {

		#region Member Variables

		private bool m_isDefaultSettings;

		#endregion

		#region Properties

		public bool IsDefaultSettings {
			get { return this.m_isDefaultSettings; }
		}

		#endregion

		#region XmlTextWriter {constructors}

		/// <summary>
		/// The encoding goes only to the base writer; the flag is stored and never affects output
		/// here.
		/// </summary>
		public XmlTextWriter(string fileName, Encoding encoding, bool isDefault)
			: base(fileName, encoding) {

			this.m_isDefaultSettings = isDefault;
		}

		public XmlTextWriter(TextWriter writer, bool isDefault)
			: base(writer) {

			this.m_isDefaultSettings = isDefault;
		}

		#endregion
	}

	#endregion
}
