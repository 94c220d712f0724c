/*
 * Keeps the Rterm executable path, its recorded version and a list of R packages, and saves them
 * to an XML file. The constructor picks the file and a default Rterm path. Load reads the file
 * over those defaults, and Save rewrites the file from scratch. Both run under the invariant
 * culture and report failure through their return value instead of throwing. Subscribers to the
 * change events are held through weak multicast delegates, which are created on the first
 * subscription.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography;
using Microsoft.Win32;
using Jaltevio.Interop;
using Jaltevio.System;

namespace Jaltevio.Classification.RandomForest
{
	/// <summary>
	/// This class holds the local settings like the R terminal path and the known R packages.
	/// These settings are loaded at startup and stored at shutdown
	/// </summary>
	internal class LocalSettings : IPropertyChangeEvents
	{
		#region IPropertyChangeEvents implementation

		private WeakMulticastDelegate		m_propertyChanging;
		private WeakMulticastDelegate		m_propertyChanged;

		/// <summary>
		///  Occurs when a user sets a value
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if(m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if(m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}

		/// <summary>
		///  Occurs when a user sets a value or when a setting is modified by the system
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if(m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if(m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}

		#endregion

		private const string		m_rootNode = "RandomForest";
		private string				m_settingsFile;
		private string				m_RtermPath;
		private string				m_RVersion;

		private List<RPackage>		m_rPackages = new List<RPackage>();

		public LocalSettings()
		{
			// A settings file next to the executable takes precedence. Only when it is absent does
			// the path move to the common application data folder, whether or not a file exists
			// there.
			m_settingsFile = Path.Combine(Application.StartupPath, "Jaltevio.Classification.RandomForest.xml");
			if(File.Exists(m_settingsFile) == false)
				m_settingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "JALTEVIO/Jaltevio.Classification.RandomForest.xml");
			m_RtermPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "JALTEVIO-LANNEVEX/Random Forest Extension/R-2.14.2/bin/i386/Rterm.exe");
		}

		public string	RtermPath
		{
			get { return m_RtermPath; }
			set { PropertyChangeEventsHelper.Assign(this, "RtermPath", "m_RtermPath", value, m_propertyChanging, m_propertyChanged); }
		}

		public bool Load()
		{
			bool	success = true;
			if(File.Exists(m_settingsFile) == false)
				return false;
			CultureInfo	oldCultureInfo = Thread.CurrentThread.CurrentCulture;
			// An empty culture name gives the invariant culture, so parsing does not depend on
			// regional settings. The previous culture is put back after the try block, whether or
			// not parsing failed.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("");
			try
			{
				XPathDocument	doc = new XPathDocument(m_settingsFile);
				XPathNavigator	rootNav = doc.CreateNavigator().SelectSingleNode(m_rootNode);
				string			version = rootNav.GetAttribute("Version", "");
				if(string.IsNullOrEmpty(version) == false)
				{
					// The version string is parsed only as a check. A malformed value throws,
					// which sends Load to the catch and makes it return false.
					new global::System.Version(version);
				}
				XPathNavigator	elem = null;
				if((elem = rootNav.SelectSingleNode("RtermPath")) != null)
				{
					// Values read before a later failure stay assigned, so a failed Load can leave
					// the settings partly updated.
					m_RtermPath = elem.InnerXml;
					m_RVersion = elem.GetAttribute("Version", "");
				}
				XPathNodeIterator	nodes = rootNav.Select("Package");
				while(nodes.MoveNext())
				{
					RPackage	rPackage = new RPackage();
					// Only packages whose own Load succeeds are added to the list.
					if(rPackage.Load(nodes.Current))
						m_rPackages.Add(rPackage);
				}
			}
			catch
			{
				success = false;
			}
			Thread.CurrentThread.CurrentCulture = oldCultureInfo;
			return success;
		}
		
		public bool Reload()
		{
			return Load();
		}

		public bool Save()
		{
			bool	success = true;
			CultureInfo	oldCultureInfo = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("");
			try
			{
				// Creates the settings folder if it does not exist yet, so the first save to a new
				// location can succeed.
				new FileInfo(m_settingsFile).Directory.Create();
				XmlDocument	doc = new XmlDocument();
				doc.LoadXml(string.Format("<{0} />", m_rootNode));
				XmlElement	rootNode = doc.DocumentElement;
				// The written version has only its major, minor and build parts, taken from
				// AssemblyVersion.
				XmlHelper.AddAttribute(rootNode, "Version", AssemblyVersion.ToString());
				XmlElement	RtermPathElem = XmlHelper.AddElementWithTextValue(rootNode, "RtermPath", m_RtermPath);
				// The Version attribute is written only when a version is known, so an empty value
				// is never saved.
				if(string.IsNullOrEmpty(m_RVersion) == false)
					XmlHelper.AddAttribute(RtermPathElem, "Version", m_RVersion);
				foreach(var rPackage in m_rPackages)
					rPackage.Save(rootNode);
				doc.Save(m_settingsFile);
			}
			catch
			{
				success = false;
			}
			Thread.CurrentThread.CurrentCulture = oldCultureInfo;
			return success;
		}

		internal static global::System.Version AssemblyVersion
		{
			get
			{
				global::System.Version	version = Assembly.GetExecutingAssembly().GetName().Version;
				return new global::System.Version(version.Major, version.Minor, version.Build);
			}
		}
	}
}
