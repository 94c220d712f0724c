using System;
using System.ComponentModel;
using System.Xml;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Settings reflecting startup preferences
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Startup : SettingsCollectionItem, ISettingsCollectionItem
    {
        /// <summary>
        /// Created lazily by the Scripts getter, so it is null until first read.
        /// </summary>
        private StringCollection m_scripts;

        /// <summary>
        /// Collection of scripts executed at startup
        /// </summary>
        [Description("Collection of scripts executed at startup")]
        public StringCollection Scripts
        {
            get
            {
                // The item and collection names set here become the XML element names written and
                // expected by WriteXml and ReadXml.
                if (m_scripts == null)
                {
                    m_scripts = new StringCollection();
                    m_scripts.ItemName = "Script";
                    m_scripts.ItemsName = "Scripts";
                }

                return m_scripts;
            }
        }

        #region SettingsCollectionItem Members

        /// <summary>
        /// Writes the xml.
        /// </summary>
        /// <param name="w">The w.</param>
        public void WriteXml(XmlWriter w)
        {
            // WriteFullEndElement always emits a closing tag, even with no scripts, so
            // ReadEndElement always finds one.
            w.WriteStartElement("Startup");
            Scripts.WriteXml(w);
            w.WriteFullEndElement();
        }

        /// <summary>
        /// Reads the xml.
        /// </summary>
        /// <param name="r">The r.</param>
        public void ReadXml(XmlReader r)
        {
            // Startup scripts come only from the default settings file. A project file's Startup
            // element is skipped whole, so a project never changes the script list.
            if (((XmlTextReader)r).IsDefaultSettings)
            {
                r.ReadStartElement("Startup");
                Scripts.ReadXml(r);
                r.ReadEndElement();
            }
            else
            {
                // Consumes the whole Startup element so the reader is left on the next sibling.
                r.ReadOuterXml();
            }
        }

        #endregion


        /// <summary>
        /// Applies the specified step.
        /// </summary>
        /// <param name="step">The step.</param>
        public void Apply(int step)
        {
        }


        /// <summary>
        /// Returns a <see cref="System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"></see> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // An empty string keeps the expandable property grid row free of text.
            return "";
        }
    }
}
