/*
 * Saves the name of the application's current activity as the CurrentActivity attribute of an
 * "Activities" XML element, and on reading keeps that attribute's text in m_currentActivityStr.
 * CurrentActivity reads and writes Application.CurrentActivity directly.
 */
using System.Xml;

using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	public class Activities : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
	{
		private string m_currentActivityStr;

		public Aphelion4.Activities.Activity CurrentActivity
		{
			get { return Application.CurrentActivity; }
			set { Application.CurrentActivity = value; }
		}

		public void WriteXml(System.Xml.XmlWriter w)
		{
			w.WriteStartElement("Activities");
			// With no current activity the element is written with no attribute.
			if (Application.CurrentActivity != null)
				w.WriteAttributeString("CurrentActivity", Application.CurrentActivity.Name.Value);
			w.WriteFullEndElement();
		}

		public void ReadXml(System.Xml.XmlReader r)
		{
			// The attribute has to be read before ReadStartElement moves past the start tag, and
			// it comes back null when absent.
			m_currentActivityStr = r.GetAttribute("CurrentActivity");

			r.ReadStartElement("Activities");
			r.ReadEndElement();
		}

		public void Apply(int step)
		{}
	}
}
