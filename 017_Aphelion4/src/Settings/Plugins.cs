using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Jaltevio;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Collections.Generic;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Global plugins settings
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Plugins : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
	{
		/// <summary>
		/// An array of CLR libraries to load after Aphelion
		/// </summary>
		[Browsable(false)]
		public System.Collections.Generic.IList<String> Libraries
		{
			get { return m_libraries; }
		}
		/// <summary>
		/// The collection of CLR libraries and scripts to load after Aphelion
		/// </summary>
		private StrongCollection<String> m_libraries = new StrongCollection<string>();
		/// <summary>
		/// An array of CLR libraries built in Aphelion
		/// </summary>
		[Browsable(false)]
		internal String[] BuiltinLibrariesAsArray
		{
			get
			{
				String[] s = new string[m_builtinLibraries.Count];
				m_builtinLibraries.CopyTo(s, 0);
				return s;
			}
		}
		/// <summary>
		/// The collection of .NET Class Libraries built in Aphelion
		/// </summary>
		private StrongCollection<String> m_builtinLibraries = new StrongCollection<string>();

		/// <summary>
		/// An array of CLR .NET Class Libraries to load after Aphelion
		/// </summary>
		[Browsable(false)]
		internal String[] LibrariesAsArray
		{
			get
			{
				// The extension match ignores case, so "Tool.DLL" counts; entries that are neither
				// .dll nor a script extension appear in neither array.
				return Libraries.Where(path => Path.GetExtension(path).ToLower() == ".dll").ToArray();
			}
		}

		/// <summary>
		/// An array of CLR scripts to load after Aphelion
		/// </summary>
		[Browsable(false)]
		internal String[] Scripts
		{
			get
			{
				return Libraries.Where(path => m_scriptsExtensions.Contains(Path.GetExtension(path).ToLower())).ToArray();
			}
		}
		String[] m_scriptsExtensions = new string[] { ".cs", ".vb", ".py" };

		/// <summary>
		/// Flag indicating that we do not wish to read the XML
		/// </summary>
		internal bool m_skipReadXml=false;
		/// <summary>
		/// Standard constructor
		/// </summary>
		public Plugins()
		{
			// Built-in libraries are fixed here and never written to XML; WriteXml saves only
			// Libraries.
			m_builtinLibraries.Add("Jaltevio.Core.dll");
			m_builtinLibraries.Add("Jaltevio.IP.dll");
			m_builtinLibraries.Add("Jaltevio.OP.dll");
			m_builtinLibraries.Add("Jaltevio.GFL.dll");
			m_builtinLibraries.Add("Jaltevio.GPC.dll");
			m_builtinLibraries.Add("Jaltevio.Color.dll");
		}

		#region ISerializable Members
		/// <summary>
		/// Write the XML representation of the object
		/// </summary>
		/// <param name="w">XmlWriter. The parent object is responsible of starting and stopping the .xml document (see <see cref="XmlTextWriterHelper"/>)</param>
		public void WriteXml(XmlWriter w)
		{
			w.WriteStartElement("Plugins");
			w.WriteStartElement("Libraries");
			foreach (string p in Libraries)
			{
				w.WriteElementString("Library", p);
			}
			// A full end tag is written even for an empty list, matching the separate start and
			// end reads in ReadXml.
			w.WriteFullEndElement();
			w.WriteFullEndElement();
		}

		/// <summary>
		/// Initialize the object from an XML representation
		/// </summary>
		/// <param name="r">XmlReader. The parent object is responsible of starting and stopping the .xml document (see <see cref="XmlTextReaderHelper"/>)</param>
		public void ReadXml(XmlReader r)
		{
			// The list is read only from default settings, not during an import, and not when
			// skipping is requested; otherwise the whole element is consumed so the reader moves
			// past it.
			if ((r as XmlTextReader).IsDefaultSettings && !(r as XmlTextReader).IsImporting && !m_skipReadXml)
			{
				m_libraries.Clear();
				r.ReadStartElement("Plugins");
				r.ReadStartElement("Libraries");
				// Reads consecutive Library elements; an empty list leaves m_libraries empty.
				while (r.Name == "Library")
				{
					m_libraries.Add(r.ReadElementString());
				}
				r.ReadEndElement();
				r.ReadEndElement();
			}
			else
				r.ReadOuterXml();
			// The skip flag applies to one read only.
			m_skipReadXml = false;
		}

		/// <summary>
		/// Applies the settings to the system
		/// </summary>
		public void Apply(int step)
		{
		}
		#endregion
	}
}
