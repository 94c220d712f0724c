using System.ComponentModel;
using System.Xml;
using System.Resources;

using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;


namespace Aphelion4.Settings
{
    /// <summary>
    /// Base for settings items hidden from the Settings window; Apply, ReadXml and WriteXml do
    /// nothing here and are hidden by derived items with new methods, which list
    /// ISettingsCollectionItem again so that the settings collection reaches them.
    /// </summary>
    public abstract class SettingsCollectionItem : ISettingsCollectionItem
    {
        #region Fields

        protected bool m_visible;
        protected LIString m_description;
        protected LIString m_category;

        #endregion

        #region Properties
        //However we don't want it showing in the Settings window                      
        [Browsable(false)]
        public bool Visible { get { return m_visible; } }

        //We also don't want a description showing
        [Browsable(false)]
        public LIString Description { get { return m_description; } }

        //We also don't want a category showing
        [Browsable(false)]
        public LIString Category { get { return m_category; } }

        #endregion
        #region Processing
        /// <summary>
        /// Called with a step number during settings application; derived items pick the steps they
        /// act on.
        /// </summary>
        public void Apply(int step)
        {

        }
        #endregion

        #region File Interaction
        public void ReadXml(XmlReader xmlReader)
        {
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
        }

        #endregion

        #region Construction

        /// <summary>
        /// Default items are invisible and have no description or category.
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

        #endregion
    }
}
