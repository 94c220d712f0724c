/*
 * Holds the project's macro shortcuts as a settings item, reading and writing them inside a
 * Project element and upgrading older data on read. ReadXml takes the settings version from the
 * XmlTextReader it is given, so the caller must stamp that version first. For versions before
 * Helper.m_version4_4_1 it assigns missing IDs. Property-change subscribers are held in weak
 * delegate lists that are created on the first subscription.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Xml;
using System.Runtime.CompilerServices;

using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.IO;
using Jaltevio.Windows;

using Aphelion4.Scripting;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;

namespace Aphelion4.Settings
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Project : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem
    {
        #region Events

        /// <summary>
        /// Created by the add accessor on the first subscription; until then, remove does nothing.
        /// </summary>
        WeakMulticastDelegate m_propertyChanging;
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
        }

        WeakMulticastDelegate m_propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
        }

        #endregion

        StrongCollection<MacroShortcut> m_macroShortcuts = new StrongCollection<MacroShortcut>();

        public void Apply(int step)
        {
            //nothing possible
        }

        public Project()
            : base()
        {
            m_macroShortcuts.ItemName = "MacroShortcut";
            m_macroShortcuts.MinimizeEvents = true;
        }

        public void ReadXml(XmlReader r)
        {
            // The cast throws InvalidCastException unless an XmlTextReader is passed;
            // SettingsCollection.GetNewItem stamps the reader's Version for this.
            Version verCurrent = ((XmlTextReader)r).Version;

            r.ReadStartElement("Project");

            MacroShortcuts.ReadXml(r);

            r.ReadEndElement();

            if(verCurrent < Helper.m_version4_4_1)
            {
                //Fills in the ID data for all existing MacroShortcuts if it is the first time the in memory version has been read
                for (int i = 0; i < MacroShortcuts.Count; i++)
                {
                    MacroShortcut ms = MacroShortcuts[i];
                    // Only zero IDs are replaced, using the 1-based position: IDs 0, 5, 0 become
                    // 1, 5, 3.
                    if (ms.ID == 0)
                        ms.ID = i + 1;
                }
            }
        }
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Project");

            MacroShortcuts.WriteXml(w);

            // A full end tag is written even when there are no shortcuts, so ReadXml's
            // ReadEndElement always finds a closing tag.
            w.WriteFullEndElement();
        }

        public StrongCollection<MacroShortcut> MacroShortcuts
        {
            get { return m_macroShortcuts;  }
        }

        public override string ToString()
        {
            // Empty text keeps the expandable property-grid entry from showing the type name.
            return "";
        }

    }
}
