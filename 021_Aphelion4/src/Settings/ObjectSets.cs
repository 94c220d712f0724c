/*
 * Holds the ObjectSet settings: the default attribute, whether attribute names are case sensitive,
 * the CSV export delimiter, and how 3D selections are synchronized and drawn. Four properties pass
 * their values to PropertyChangeEventsHelper.Assign together with the two weak event lists. Case
 * sensitivity and the delimiter are kept in local fields until Apply(2) runs; after that they are
 * read and written straight through Globals and ObjectSetView. WriteXml stores the values as one
 * ObjectSets element, and ReadXml skips elements that older files do not contain. Initialize runs
 * once, from whichever of ReadXml or Apply comes first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

using Jaltevio;
using Jaltevio.Images.ThreeD;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Serialization;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Class containing all properties for ObjectSets.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ObjectSets : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, Jaltevio.System.Serialization.Xml.ISerializable
    {
        #region IPropertyChangeEvents implementation

        /// <summary>
        /// Created only when the first handler subscribes, so for an object nobody listens to it
        /// stays null and is passed to the assign helper as null.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;

        /// <summary>
        /// Event raised when property is changing.
        /// </summary>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();

                m_propertyChanging.Add(value);
            }

            remove
            {
                // Removing a handler before anything has subscribed is ignored rather than failing
                // on the null list.
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }


        /// <summary>
        /// Uses the same lazy creation as m_propertyChanging, for the after-change notification.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// Event raised when property has changed.
        /// </summary>
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();

                m_propertyChanged.Add(value);
            }

            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }

        #endregion

        #region Properties

        [Description("ObjectSet Attribute that should be displayed by default")]
        public string DefaultAttribute
        {
            get
            {
                return m_defaultAttribute;
            }

            set
            {
                // Assigns through the helper and names the backing field as text, so that string
                // must keep matching the field declared in the Private region.
                PropertyChangeEventsHelper.Assign(this,
                    "DefaultAttribute", "m_defaultAttribute", value,
                    m_propertyChanging, m_propertyChanged);
            }
        }

        bool m_caseSensitiveAttributes;

        [Description("Flag indicating whether attribute names are case sensitive or not")]
        public bool CaseSensitiveAttributes
        {
            get
            {
                // Before Apply(2) the value lives in m_caseSensitiveAttributes. Afterwards
                // m_applied sends both get and set to Globals, and the local field is no longer
                // updated.
                return m_applied ? Globals.CaseSensitiveAttributes : m_caseSensitiveAttributes;
            }
            set
            {
                if (m_applied)
                    Globals.CaseSensitiveAttributes = value;
                else
                    m_caseSensitiveAttributes = value;
            }
        }
        /// <summary>
        /// This default is pushed into ObjectSetView by Apply(2). Like the flag above, the field is
        /// bypassed once m_applied is set.
        /// </summary>
        string m_csvDelimiter = ";";

        [Description("Delimiter used when exporting to CSV files")]
        public string CSVDelimiter
        {
            get
            {
                return m_applied ? Jaltevio.ObjectSets.ObjectSetView.CSVDelimiter : m_csvDelimiter;
            }
            set
            {
                // Turns the two-character text backslash-t, as typed by a user or stored in XML,
                // into a single real tab character; WriteXml reverses this.
                if (value == "\\t")
                    value = "\t";

                if (m_applied)
                    Jaltevio.ObjectSets.ObjectSetView.CSVDelimiter = value;
                else
                    m_csvDelimiter = value;
            }
        }

        bool m_synchronizeThreeDSelection = true;

        [Description("Flag used to activate/deactivate synchronized selection between image windows and ObjectSet grids")]
        public bool SynchronizeThreeDSelection
        {
            get
            {
                return m_synchronizeThreeDSelection;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this,
                    "SynchronizeThreeDSelection", "m_synchronizeThreeDSelection", value,
                    m_propertyChanging, m_propertyChanged);
            }
        }

        SelectionModeEnum m_threeDSelectionMode;

        [Description("The way selected 3D objects are marked out (outline vs special color)")]
        public SelectionModeEnum ThreeDSelectionMode
        {
            get
            {
                return m_threeDSelectionMode;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this,
                    "ThreeDSelectionMode", "m_threeDSelectionMode", value,
                    m_propertyChanging, m_propertyChanged);
            }
        }

        Color m_threeDSelectionColor = Color.Red;

        [Description("The color used to display selected 3D objects when ThreeDSelectionMode is set to smColor")]
        public Color ThreeDSelectionColor
        {
            get
            {
                return m_threeDSelectionColor;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this,
                    "ThreeDSelectionColor", "m_threeDSelectionColor", value,
                    m_propertyChanging, m_propertyChanged);
            }
        }

        #endregion // Properties

        public ObjectSets()
            : base(true, new LIString("Description.ObjectSets related settings"), new LIString("Category.Appearance"))
        {
        }

        #region ISerializable implementation

        public void WriteXml(XmlWriter w)
        {
            // The elements are written in the order ReadXml consumes them, because the reader
            // reads them in sequence.
            w.WriteStartElement("ObjectSets");
            w.WriteElementString("DefaultAttribute", DefaultAttribute);
            w.WriteElementString("CaseSensitiveAttributes", CaseSensitiveAttributes.ToString());
            // A tab is written as the text backslash-t, and reading it back through the
            // CSVDelimiter setter turns it into a tab again.
            w.WriteElementString("CSVDelimiter", CSVDelimiter == "\t" ? "\\t" : CSVDelimiter);
            w.WriteElementString("SynchronizeThreeDSelection", SynchronizeThreeDSelection.ToString());
            w.WriteElementString("ThreeDSelectionMode", ThreeDSelectionMode.ToString());
            // Helper.ReadXml reads the colour back under the same element name.
            Helper.WriteXml(w, ThreeDSelectionColor, "ThreeDSelectionColor");
            w.WriteFullEndElement();
        }

        public void ReadXml(XmlReader r)
        {
            // Sets the once-only default before the file's values are assigned, so a later Apply
            // does not overwrite the loaded values.
            Initialize();

            r.ReadStartElement("ObjectSets");
            DefaultAttribute = r.ReadElementString("DefaultAttribute");
            // The cast requires the reader to be an XmlTextReader that exposes Version; any other
            // reader type throws InvalidCastException. Files older than m_version4_2_0 have no
            // CaseSensitiveAttributes element, so the current value is kept.
            if (((XmlTextReader)r).Version >= Helper.m_version4_2_0)
                CaseSensitiveAttributes = bool.Parse(r.ReadElementString("CaseSensitiveAttributes"));
            // The delimiter is read only from files at m_version4_2_1 or later.
            if (((XmlTextReader)r).Version >= Helper.m_version4_2_1)
                CSVDelimiter = r.ReadElementString("CSVDelimiter");
            // The remaining elements are optional and are matched by the current element name, not
            // by version. An element that appears out of order is left unread, and ReadEndElement
            // then throws because the reader is not at the closing tag.
            if (r.Name == "SynchronizeThreeDSelection")
                SynchronizeThreeDSelection = bool.Parse(r.ReadElementString());
            // Enum.Parse throws ArgumentException for a name that SelectionModeEnum does not
            // define.
            if (r.Name == "ThreeDSelectionMode")
                ThreeDSelectionMode = (Jaltevio.Images.ThreeD.SelectionModeEnum)Enum.Parse(typeof(Jaltevio.Images.ThreeD.SelectionModeEnum), r.ReadElementString());
            if (r.Name == "ThreeDSelectionColor")
            {
                Helper.ReadXml(r, out Color color, "ThreeDSelectionColor");
                ThreeDSelectionColor = color;
            }
            r.ReadEndElement();
        }

        #endregion

        #region ISettingsCollectionItem implementation

        /// <summary>
        /// m_initialized guards Initialize, and m_applied switches the two globally backed
        /// properties over to the globals.
        /// </summary>
        bool m_initialized;
        bool m_applied;

        public void Apply(int step)
        {
            // Only step 2 does anything; every other step value is ignored.
            if (step == 2)
            {
                // If ReadXml has already run, this does nothing and the loaded flag is kept;
                // otherwise it sets the local flag to false first.
                Initialize();
                Globals.CaseSensitiveAttributes = m_caseSensitiveAttributes;
                ObjectSetView.CSVDelimiter = m_csvDelimiter;
                // From here on, CaseSensitiveAttributes and CSVDelimiter read and write the
                // globals, so later edits take effect immediately.
                m_applied = true;
            }
        }

        #endregion

        public override string ToString()
        {
            // Returns empty text instead of the type name.
            return "";
        }

        #region Private

        /// <summary>
        /// "BITMAP" is the default attribute until a settings file or the user replaces it.
        /// </summary>
        string m_defaultAttribute = "BITMAP";

        private void Initialize()
        {
            if (m_initialized)
                return;

            // Assigns through the property, so if m_applied is already set this writes
            // Globals.CaseSensitiveAttributes instead of the local field.
            CaseSensitiveAttributes = false;

            m_initialized = true;
        }
        private void SetCaseSensitiveAttributes(bool value)
        {
            Globals.CaseSensitiveAttributes = value;
        }
        #endregion // Private
    }
}
