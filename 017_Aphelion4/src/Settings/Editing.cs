/*
 * Holds the Editing task's shape connectivity, drawing color and opacity, and persists them under
 * an Editing XML element. All three setters pass through PropertyChangeEventsHelper.Assign with
 * the field name as a string. ReadXml, however, writes m_connectivity and m_color straight into
 * the fields, so only Opacity takes the Assign path when a file loads. Missing Color or Opacity
 * elements leave the defaults red and 0.4.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;

using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

using Jaltevio.Geometry.TwoD;

namespace Aphelion4.Settings
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Editing : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
    {
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging is null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (!(m_propertyChanging is null))
                    m_propertyChanging.Remove(value);
            }
        }
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged is null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (!(m_propertyChanged is null))
                    m_propertyChanged.Remove(value);
            }
        }

        public void Apply(int step)
        {
        }
        public void ReadXml(XmlReader r)
        {
            // Connectivity is required and must come first. Color and Opacity are optional but
            // must appear in that order, or ReadEndElement finds an unread element and throws.
            r.ReadStartElement("Editing");
            // The value is parsed by member name into the field directly, bypassing the
            // Connectivity setter, and an unknown name makes Enum.Parse throw.
            m_connectivity = (ConnectivityEnum)Enum.Parse(typeof(ConnectivityEnum), r.ReadElementString("Connectivity"));
            if (r.Name == "Color")
                Aphelion4.Helper.ReadXml(r, out m_color, "Color");
            if (r.Name == "Opacity")
                Opacity = double.Parse(r.ReadElementString("Opacity"), CultureInfo.InvariantCulture);
            r.ReadEndElement();
        }
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Editing");
            w.WriteElementString("Connectivity", m_connectivity.ToString());
            // Helper.WriteXml writes the color under the name Color, which is the name ReadXml
            // checks before reading it back.
            Aphelion4.Helper.WriteXml(w, m_color, "Color");
            w.WriteElementString("Opacity", m_opacity.ToString(CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }

        [System.ComponentModel.Description("Connectivity of the shapes generated in the Editing task")]
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public ConnectivityEnum Connectivity
        {
            get
            {
                return m_connectivity;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("Connectivity"), "m_connectivity", value, m_propertyChanging, m_propertyChanged);
            }
        }
        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("Color"), "m_color", value, m_propertyChanging, m_propertyChanged);
            }
        }
        public double Opacity
        {
            get
            {
                return m_opacity;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("Opacity"), "m_opacity", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Starts at the enum's zero value until it is read from a file or set.
        /// </summary>
        ConnectivityEnum m_connectivity = default(ConnectivityEnum);
        Color m_color = Color.Red;
        double m_opacity = 0.4;
        WeakMulticastDelegate m_propertyChanging;
        WeakMulticastDelegate m_propertyChanged;

        public Editing() : base(true, new LIString("Description.Define the behavior of the Editing task"), new LIString("Category.Behavior"))
        {
        }
        public override string ToString()
        {
            return "";
        }
    }
}
