using System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// A device control: a named value of a device, with the features the device offers for it
    /// (read, write, on/off, auto...) and its present state. A change of value or state is
    /// announced by PropertyChanging (which may deny it) and PropertyChanged.
    /// </summary>
    public partial class DeviceControl
    {
        private LIString m_name;
        private object m_value;
        private DeviceControlFeaturesEnum m_features;
        private DeviceControlStateEnum m_state;
        private bool m_enabled = true;
        private ExtendedPropertyFeaturesEnum m_extendedPropertyFeatures = ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent;
        private Pair<object, LIString>[] m_allowedValues;

        public DeviceControl(LIString name, object value, DeviceControlFeaturesEnum features)
            : this(name, value, features, DeviceControlStateEnum.dcsNone)
        {
        }

        public DeviceControl(LIString name, object value, DeviceControlFeaturesEnum features, DeviceControlStateEnum state)
            : this()
        {
            m_name = name;
            m_value = value;
            m_type = value != null ? value.GetType() : null;
            m_features = features;
            m_state = state;
            // The handle is made at once: subscribing to the control's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual LIString Name
        {
            get { return m_name; }
        }

        public virtual object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                if (Equals(value, m_value))
                {
                    return;
                }
                // A typed control keeps the type of its first value.
                if (m_type != null && value != null && !m_type.IsInstanceOfType(value))
                {
                    value = m_type.IsEnum ? Enum.ToObject(m_type, value) : Convert.ChangeType(value, m_type, global::System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                Change("Value", value, ref m_value);
            }
        }

        public virtual void SetValue(object value)
        {
            Value = value;
        }

        public virtual void SetValue(object value, ExtendedPropertyFeaturesEnum features)
        {
            Value = value;
            ExtendedPropertyFeatures = features;
        }

        public virtual DeviceControlFeaturesEnum Features
        {
            get { return m_features; }
        }

        public virtual DeviceControlStateEnum State
        {
            get
            {
                return m_state;
            }
            set
            {
                if (value == m_state)
                {
                    return;
                }
                object state = m_state;
                Change("State", value, ref state);
                m_state = (DeviceControlStateEnum)state;
            }
        }

        public virtual bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                if (value == m_enabled)
                {
                    return;
                }
                object enabled = m_enabled;
                Change("Enabled", value, ref enabled);
                m_enabled = (bool)enabled;
            }
        }

        /// <summary>
        /// A control the device does not let write (no write feature) is read-only.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get { return (m_features & DeviceControlFeaturesEnum.dcfWrite) == 0; }
        }

        /// <summary>
        /// True: a value set is converted to the type of the control's first value.
        /// </summary>
        public virtual bool IsTyped
        {
            get { return m_type != null; }
        }

        public virtual ExtendedPropertyFeaturesEnum ExtendedPropertyFeatures
        {
            get { return m_extendedPropertyFeatures; }
            set { m_extendedPropertyFeatures = value; }
        }

        public virtual Pair<object, LIString>[] AllowedValues
        {
            get { return m_allowedValues; }
            set { m_allowedValues = value; }
        }

        /// <summary>
        /// A control of the same name, features, state and value, without the handlers of this one.
        /// </summary>
        public virtual object Clone()
        {
            DeviceControl clone = (DeviceControl)MemberwiseClone();
            clone.m_proxy = null;
            clone.m_UpdateValue = null;
            clone.m_PropertyChanging = null;
            clone.m_PropertyChanged = null;
            GC.KeepAlive(clone.ProxyHandle);
            return clone;
        }

        /// <summary>
        /// The device's own setting of a value that its users cannot write: the value is held and
        /// UpdateValue tells the views to show it again; no property change is raised.
        /// </summary>
        public virtual void SetReadOnlyValue(object value)
        {
            m_value = value;
            raise_UpdateValue(this, EventArgs.Empty);
        }

        private void Change(string propertyName, object value, ref object field)
        {
            PropertyChangingEventArgs changing = new PropertyChangingEventArgs(propertyName, -1, value, null);
            raise_PropertyChanging(this, changing);
            if (changing.AllowChange == false)
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString("Property modification denied: {0}"), changing.DenialDescription));
            }
            object previousValue = field;
            field = value;
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previousValue));
        }
    }
}
