/*
 * Objects that read and write their own state with System.Xml readers and writers.
 */
using System.Xml;

namespace Jaltevio.System.Serialization.Xml
{
    public interface ISerializable
    {
        void ReadXml(XmlReader xmlReader);
        void WriteXml(XmlWriter xmlWriter);
    }
}
