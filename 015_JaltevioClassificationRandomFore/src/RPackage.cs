/*
 * Holds an R package name and version, and maps them to and from a Package element with Name and
 * Version attributes.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

namespace Jaltevio.Classification.RandomForest
{
	internal class RPackage
	{
		private string		m_name;
		private string		m_version;

		internal void Save(XmlElement rootElem)
		{
			XmlElement	packageElem = rootElem.OwnerDocument.CreateElement("Package");
			rootElem.AppendChild(packageElem);
			XmlHelper.AddAttribute(packageElem, "Name", m_name);
			XmlHelper.AddAttribute(packageElem, "Version", m_version);
		}

		internal bool Load(XPathNavigator node)
		{
			try
			{
				// A missing attribute gives an empty string rather than an exception, so such a
				// package still loads.
				m_name = node.GetAttribute("Name", "");
				m_version = node.GetAttribute("Version", "");
			}
			catch
			{
				return false;
			}
			return true;
		}
	}
}
