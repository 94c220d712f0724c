/*
 * Holds an administration password and saves it as the Password attribute of an Administration XML
 * element.
 */
using System;
using System.Xml;
using Jaltevio;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
  public class Administration
  {
    public string Password
    {
      get { return m_password; }
      set
      {
        // A null assignment is ignored.
        if (value == null || value == m_password)
          return;
        m_password = value;
      }
    }

    public void WriteXml(XmlWriter w)
    {
      w.WriteStartElement("Administration");

      w.WriteAttributeString("Password", m_password);

      w.WriteEndElement();
    }

    public void ReadXml(XmlReader r, Version fileVersion)
    {
      // The attribute is taken before ReadStartElement moves past the start tag. A missing
      // attribute stores null here, bypassing the setter.
      m_password = r.GetAttribute("Password");

      r.ReadStartElement("Administration");
    }

    public void Apply()
    {
    }

    string m_password = "";

    public Administration()
    {
      m_password = "";
    }
  }
}
