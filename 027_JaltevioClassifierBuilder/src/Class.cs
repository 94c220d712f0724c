/*
 * A named class label that serializes its name as an XML element and raises weak property-change
 * events. Assigning Name goes through the change helper, so subscribers see both changing and
 * changed notifications. FireCountChanged lets other code announce a "Count" change for this
 * class, although the class stores no count itself.
 */
namespace Jaltevio.ClassifierBuilder {
    internal class Class : Jaltevio.System.Serialization.Xml.ISerializable, Jaltevio.System.IPropertyChangeEvents {

        private string m_name;
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

        #region Constructors
        internal Class(string name) {
            m_name = name;
        }

        /// <summary>
        /// The reader must be positioned on the element holding the name; reading advances past
        /// that element.
        /// </summary>
        public Class(global::System.Xml.XmlReader xmlReader) {
            ReadXml(xmlReader);
        }
        #endregion

        #region Properties
        internal string Name {
            get {
                return m_name;
            }
            set {
                // The helper is given the field name as a string, so renaming m_name requires
                // changing this literal as well.
                Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "Name", "m_name", value, m_propertyChanging, m_propertyChanged);
            }
        }
        #endregion

        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// Does nothing when no handler has ever subscribed. The event carries the property name
        /// "Count" and a null value.
        /// </summary>
        internal void FireCountChanged() {
            if (m_propertyChanged != null) {
                m_propertyChanged.Invoke(this, new Jaltevio.System.PropertyChangedEventArgs("Count", null));
            }
        }

        #region Events
        /// <summary>
        /// Creates the weak list on the first subscription; removing a handler before any
        /// subscription is ignored.
        /// </summary>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
            add {
                if (m_propertyChanging == null) m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove {
                if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
        }

        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged {
            add {
                if (m_propertyChanged == null) m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove {
                if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
        }
        #endregion

        #region ISerializable implementation
        /// <summary>
        /// Takes the text of the current element whatever its name, so it accepts what WriteXml
        /// produces, for example &lt;Name&gt;Cells&lt;/Name&gt;.
        /// </summary>
        public void ReadXml(global::System.Xml.XmlReader xmlReader) {
            m_name = xmlReader.ReadElementContentAsString();
        }

        public void WriteXml(global::System.Xml.XmlWriter xmlWriter) {
            xmlWriter.WriteElementString("Name", m_name);
        }
        #endregion
    }
}
