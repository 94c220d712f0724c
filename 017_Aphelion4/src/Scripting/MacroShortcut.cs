/*
 * Holds a macro shortcut's name, file name, arguments, ID and parent ID. These are serialized as
 * attributes of a single MacroShortcut element. Writing always emits all five attributes. Reading
 * expects the settings XmlTextReader positioned on that element. ID and ParentID are read only
 * from configurations whose version is at least m_version4_4_1; for older ones they keep their
 * initial value of 0.
 */
namespace Aphelion4.Scripting
{
    using System;
    using System.Xml;
    using Jaltevio.System;
    using Jaltevio.System.Serialization.Xml;
    using Aphelion4.Settings;

    public class MacroShortcut : ISerializable
    {
        private string m_name;
        private string m_fileName;
        private string m_arguments;
        
        private int m_id = 0;
        private int m_parentID = 0;

        public string Name { get { return m_name; } set { m_name = value; } }
        public string FileName { get { return m_fileName; } set { m_fileName = value; } }
        public string Arguments { get { return m_arguments; } set { m_arguments = value; } }
        public int ID { get => m_id; set => m_id = value; }
        public int ParentID { get => m_parentID; set => m_parentID = value; }

        public MacroShortcut(string name, string fileName, string arguments)
        {
            m_name = name;
            m_fileName = fileName;
            m_arguments = arguments;
        }

        public MacroShortcut()
        {
        }

        public void ReadXml(XmlReader r)
        {
            // The cast requires the settings reader type; any other XmlReader throws
            // InvalidCastException here.
            Version configVersion = ((Aphelion4.Settings.XmlTextReader)r).Version;

            m_name = r.GetAttribute("Name");
            m_fileName = r.GetAttribute("FileName");
            m_arguments = r.GetAttribute("Arguments");
            if (configVersion >= Aphelion4.Settings.Helper.m_version4_4_1) //a versioning problem
            {
                // int.Parse throws if the attribute is missing or not a number, so a config at or
                // above that version must carry both attributes.
                m_id = int.Parse(r.GetAttribute("ID"));
                m_parentID = int.Parse(r.GetAttribute("ParentID"));
            }

            // Attributes are taken before this call, because ReadStartElement moves the reader
            // past the start tag.
            r.ReadStartElement("MacroShortcut");
        }

        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("MacroShortcut");

            w.WriteAttributeString("Name", m_name);
            w.WriteAttributeString("FileName", m_fileName);
            w.WriteAttributeString("Arguments", m_arguments);
            // Both IDs are always written, so files written here can be read back under the
            // version check above.
            w.WriteAttributeString("ID", m_id.ToString());
            w.WriteAttributeString("ParentID", m_parentID.ToString());

            w.WriteEndElement();
        }
    }
}
