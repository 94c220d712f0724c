/*
 * Gives settings sections a shared base that holds a visibility flag, a description and a
 * category, each fixed at construction and exposed read-only. Its Apply, ReadXml and WriteXml do
 * nothing, so a section with no state of its own can sit in the settings collection as is.
 */
using System.ComponentModel;
using System.Xml;

using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// The based implementation for ISettingsCollectionItem
    /// </summary>
    public abstract class SettingsCollectionItem : ISettingsCollectionItem
    {
        protected bool      m_visible;          // Whether this settings is visible or not in the property grid
        protected LIString  m_description;      // Description for the settings section
        protected LIString  m_category;         // Category for the settings section

        #region ISettingsCollectionItem Members

        [Browsable(false)]
        public bool Visible
        {
            get { return m_visible; }
        }

        [Browsable(false)]
        public LIString Description
        {
            get { return m_description; }
        }

        [Browsable(false)]
        public LIString Category
        {
            get { return m_category; }
        }

        #endregion

        #region Implementation of ISerializable

        /// <summary>
        /// Empty and not virtual, so a subclass that needs real behaviour must declare its own
        /// method and list ISettingsCollectionItem again to receive interface calls.
        /// </summary>
        public void Apply(int step)
        {
        }

        public void ReadXml(XmlReader xmlReader)
        {
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
        }
        #endregion

        /// <summary>
        /// Description and category stay null here, and the section is hidden.
        /// </summary>
        public SettingsCollectionItem()
        {
            m_visible = false;
        }
        
        public SettingsCollectionItem(bool visible, LIString description, LIString category)
        {
            m_description = description;
            m_category = category;
            m_visible = visible;
        }
    }
}
