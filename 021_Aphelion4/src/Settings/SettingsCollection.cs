using System.Xml;

using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Holds one instance per settings type. Loading reuses those instances and never replaces
    /// them.
    /// </summary>
    public class SettingsCollection : StrongCollection<ISettingsCollectionItem>
    {
        internal bool                       m_isDefault;            // Indicates if this is the default instance
        private System.Version              m_version;              // The file version
        private bool                        m_inReadXml;            // Indicates if we are in the ReadXml operation
      
        /// <summary>
        /// Gets the load/save version
        /// </summary>
        public System.Version Version
        {
            get { return m_version; }
            set { m_version = value; }
        }
       
        /// <summary>
        /// Finds an item by type
        /// </summary>
        public T Find<T>() where T : class, ISettingsCollectionItem
        {
            return (T)Find(typeof(T));
        }

        /// <summary>
        /// Custom Clear() implementation
        /// </summary>
        public override void Clear()
        {
            // Cannot clear if we are in ReadXml
            if (m_inReadXml)
                return;

            base.Clear();
        }

        /// <summary>
        /// Custom collection add operation to prevent during the ReadXml() operation
        /// </summary>
        protected override void AddItem(ISettingsCollectionItem item)
        {
            // Do nothing if we are currently in the ReadXml() operation
            if (m_inReadXml)
                return;

            base.AddItem(item);
        }

        /// <summary>
        /// Reads this collection content from the specified xml reader
        /// </summary>
        public override void ReadXml(XmlReader r)
        {
            // While the base reads, m_inReadXml is true, so Clear and AddItem do nothing and the
            // sections built in the constructor survive the load.
            using (new PropertyRestore(this, "m_inReadXml", true))
				base.ReadXml(r);
        }

        public override XmlTextReader GetOuterXmlReader(XmlReader r)
        {
            // This reader carries the version that GetNewItem and ReadXmlItemData pass between
            // sections.
            XmlTextReader cr = new XmlTextReader(r, m_isDefault);     // We add the [ m_isDefault ] flag since we don't want to upgrade user settings
            cr.Read();
            cr.Version = m_version;

            return cr;
        }
		
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SettingsCollection(bool isDefault)
        {
            m_isDefault = isDefault;
        }
        
        #region CollectionBase Overrides for custom upgrades

        /// <summary>
        /// Returns the existing section of that type, or null if the collection has none, and asks
        /// the base to read its XML into it.
        /// </summary>
        protected override ISettingsCollectionItem GetNewItem(System.Type type, XmlReader r, out bool readXmlRequired)
        {
            readXmlRequired = true;

            // Set the Version property
            ((XmlTextReader)r).Version = m_version;

            return Find(type);
        }

        /// <summary>
        /// The version the reader ends with after Identification becomes the collection version for
        /// all later sections and for saving.
        /// </summary>
        protected override void ReadXmlItemData(ref ISettingsCollectionItem item, XmlReader r)
        {
            base.ReadXmlItemData(ref item, r);

            // Get the version informations
            if (item.GetType().Equals(typeof(Identification)))
                m_version = ((XmlTextReader)r).Version;
        }

        #endregion

        #region Private

        /// <summary>
        /// Matches the exact runtime type only. If two items share a type, the first one wins.
        /// </summary>
        private ISettingsCollectionItem Find(System.Type type)
        {
            // Find the first encountered item with the same type
            foreach (ISettingsCollectionItem pack in this)
            {
                if (pack.GetType().Equals(type))
                    return pack;
            }

            return null;
        }

        #endregion
    }
}
