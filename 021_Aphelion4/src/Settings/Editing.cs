/*
 * Stores the Editing task's shape connectivity, color and opacity, raises change events through
 * PropertyChangeEventsHelper when a property is set, and reads and writes these values as XML.
 * Apply is empty, so this class copies the values nowhere itself.
 */
using System;
using System.Collections.Generic;
using Jaltevio.System;
using System.Xml;
using Jaltevio.Geometry.TwoD;
using Jaltevio.System.Serialization.Xml;
using System.Drawing;
using System.Globalization;

namespace Aphelion4.Settings
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand this object into its three settings.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Editing : SettingsCollectionItem, IPropertyChangeEvents
    {
        public Editing()
            : base(true, new LIString("Description.Define the behavior of the Editing task"), new LIString("Category.Behavior"))
        {
        }



        /// <summary>
        /// Created on the first subscription; handlers are kept in a WeakMulticastDelegate rather
        /// than in a normal event field.
        /// </summary>
        WeakMulticastDelegate m_propertyChanging;
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

        WeakMulticastDelegate m_propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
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


        #region Properties

        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value until ReadXml or the setter
        /// changes it. LocalizedEnumConverter controls how the grid shows the value.
        /// </summary>
        ConnectivityEnum m_connectivity;
        [System.ComponentModel.Description("Connectivity of the shapes generated in the Editing task")]
        [System.ComponentModel.TypeConverter(typeof(LocalizedEnumConverter))]
        public ConnectivityEnum Connectivity
        {
            get { return m_connectivity; }
            set { PropertyChangeEventsHelper.Assign(this, "Connectivity", "m_connectivity", value, m_propertyChanging, m_propertyChanged); }
        }

        Color m_color = Color.Red;
        public Color Color
        {
            get { return m_color; }
            set { PropertyChangeEventsHelper.Assign(this, "Color", "m_color", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Together with the red color, this is the value kept when a file lacks the Color or
        /// Opacity element.
        /// </summary>
        double m_opacity = 0.4;
        public double Opacity
        {
            get { return m_opacity; }
            set { PropertyChangeEventsHelper.Assign(this, "Opacity", "m_opacity", value, m_propertyChanging, m_propertyChanged); }
        }

        #endregion


        #region IApply

        /// <summary>
        /// Does nothing at any step.
        /// </summary>
        public void Apply(int step)
        {
        }

        #endregion


        #region ISerializable

        //----------------------------------------------------------------------
        public override string ToString()
        {
            return "";
        }
        //----------------------------------------------------------------------
        public void ReadXml(XmlReader r)
        {
            r.ReadStartElement("Editing");
            // Connectivity is required and is parsed from the enum name WriteXml stores; an
            // unknown name makes Enum.Parse throw. It is assigned to the field, so no change
            // events fire, whereas Opacity below goes through its setter.
            m_connectivity = (ConnectivityEnum)Enum.Parse(typeof(ConnectivityEnum), r.ReadElementString("Connectivity"));
            // Color and Opacity are optional. They are detected by the next element's name and
            // keep their defaults when absent.
            if (r.Name == "Color") Helper.ReadXml(r, out m_color, "Color");
            if (r.Name == "Opacity")
                Opacity = double.Parse(r.ReadElementString("Opacity"), CultureInfo.InvariantCulture);
            r.ReadEndElement();
        }

        //----------------------------------------------------------------------
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Editing");
            w.WriteElementString("Connectivity", m_connectivity.ToString());
            Helper.WriteXml(w, m_color, "Color");
            w.WriteElementString("Opacity", m_opacity.ToString(CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }

        #endregion
    }
}
