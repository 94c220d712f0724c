/*
 * Keeps one settings item per type and, when reading XML, loads data into the existing instances
 * instead of clearing and recreating them. While ReadXml runs, Clear and AddItem ignore calls, and
 * GetNewItem returns the existing instance of the requested type after stamping the reader with
 * the stored version. Once the Identification item has been read, its reader version is kept, so
 * items that follow it see the file's version.
 */
using System;
using System.Xml;

using Jaltevio.System;
using Jaltevio.IO;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;


namespace Aphelion4.Settings
{
    public class SettingsCollection : StrongCollection<ISettingsCollectionItem>
    {
        /// <summary>
        /// Passed to the XmlTextReader constructor in GetOuterXmlReader.
        /// </summary>
        internal bool m_isDefault;

        bool m_inReadXml = false;

        Version m_version;
        public Version Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        public SettingsCollection(bool isDefault)
        {
            m_isDefault = isDefault;
        }

        public T Find<T>()
            where T : class, ISettingsCollectionItem
        {
            // Matches the exact type only, so an instance of a subclass of T is not found; returns
            // null when no item matches.
            return (T)Find(typeof(T));
        }

        public override void Clear()
        {
            //we do not want to clear this on a read
            if (m_inReadXml)
                return;

            base.Clear();
        }

        protected override void AddItem(ISettingsCollectionItem item)
        {
            //we do not want to add to this on a read
            if (m_inReadXml)
                return;

            base.AddItem(item);
        }
        public override void ReadXml(XmlReader r)
        {
            using (new PropertyRestore(this, "m_inReadXml", true))
            {
                base.ReadXml(r);
            }
        }

        public override System.Xml.XmlTextReader GetOuterXmlReader(XmlReader r)
        {
            XmlTextReader tr = new XmlTextReader(r, m_isDefault);
            tr.Read(); //read to version number
            tr.Version = m_version;
            return tr;
        }

        protected override ISettingsCollectionItem GetNewItem(Type type, XmlReader r, out bool readXmlRequired)
        {
            readXmlRequired = true;

            ((XmlTextReader)r).Version = m_version; //Stamp the reader

            // Returns null when no instance of that type was added beforehand.
            return Find(type);
        }
        protected override void ReadXmlItemData(ref ISettingsCollectionItem item, XmlReader r)
        {
            base.ReadXmlItemData(ref item, r);

            // Items read before Identification were stamped with the version stored before this
            // read.
            if (item.GetType().Equals(typeof(Identification)))
            {
                //Save the version of the settings file in this instance
                m_version = ((XmlTextReader)r).Version;
            }
        }

        ISettingsCollectionItem Find(Type type)
        {
            foreach (var item in this)
            {
                if (item.GetType().Equals(type))
                    return item;
            }
            return null;
        }
    }
}
