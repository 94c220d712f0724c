/*
 * Serializes a composite device control to and from XML by delegating property data to an inner
 * extended-property dictionary and storing the control's State as a separate element after it.
 */
using System;
using System.Reflection;
using System.Xml;
using Jaltevio.System.Collections;

namespace Jaltevio.System
{
    [DefaultMemberAttribute("Item")]
    public class CompositeDeviceControl : ExtendedPropertyList
    {
        private IExtendedPropertyDictionary m_innerExtendedPropertyDictionary;

        public override void WriteXml(XmlWriter w)
        {
            ((Serialization.Xml.ISerializable)m_innerExtendedPropertyDictionary).WriteXml(w);
            // Convert.ChangeType turns the enum into its name, which ReadXml parses back, so
            // writer and reader must both keep this element after the dictionary content.
            w.WriteElementString("State", Convert.ChangeType(this.State, typeof(string)) as string);
            GC.KeepAlive(this);
        }

        public override void ReadXml(XmlReader r)
        {
            ((Serialization.Xml.ISerializable)m_innerExtendedPropertyDictionary).ReadXml(r);
            var state = r.ReadElementString("State");
            // Enum.Parse throws if the element text is not a DeviceControlStateEnum name.
            this.State = (DeviceControlStateEnum)Enum.Parse(typeof(DeviceControlStateEnum), state);
            GC.KeepAlive(this);
        }

        private void CreateInnerExtendedPropertiesDictionary()
        {
            // The only assignment of the inner dictionary shown here; it copies the current items
            // through this class's versioned enumerator.
            m_innerExtendedPropertyDictionary = Module1.CreateExtendedPropertyDictionary();
            foreach (var property in this)
            {
                m_innerExtendedPropertyDictionary.Add(property);
            }
            GC.KeepAlive(this);
        }
    }
}
