using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// A named value attached to an object: its name, value, features and allowed values.
    /// </summary>
    public partial class ExtendedProperty
    {
        private LIString m_name;
        private object m_value;
        private ExtendedPropertyFeaturesEnum m_extendedPropertyFeatures = ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent;
        private Pair<object, LIString>[] m_allowedValues;

        public ExtendedProperty(LIString name)
            : this()
        {
            m_name = name;
            // The handle is made at once: subscribing to the property's events goes through it.
            global::System.GC.KeepAlive(ProxyHandle);
        }

        public ExtendedProperty(LIString name, object value)
            : this(name)
        {
            m_value = value;
        }

        public virtual LIString Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The value; a change is announced by PropertyChanging (which may deny it) and
        /// PropertyChanged.
        /// </summary>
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
                PropertyChangingEventArgs changing = new PropertyChangingEventArgs("Value", -1, value, null);
                raise_PropertyChanging(this, changing);
                if (changing.AllowChange == false)
                {
                    throw new global::System.Exception(string.Format(Library.LocalizedString("Property modification denied: {0}"), changing.DenialDescription));
                }
                object previousValue = m_value;
                m_value = value;
                raise_PropertyChanged(this, new PropertyChangedEventArgs("Value", previousValue));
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

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// False: the value of a plain extended property may be of any type.
        /// </summary>
        public virtual bool IsTyped
        {
            get { return false; }
        }

        public virtual ExtendedPropertyFeaturesEnum ExtendedPropertyFeatures
        {
            get { return m_extendedPropertyFeatures; }
            set { m_extendedPropertyFeatures = value; }
        }

        /// <summary>
        /// The values the property may take, each with its display name; null when any value is
        /// allowed.
        /// </summary>
        public virtual Pair<object, LIString>[] AllowedValues
        {
            get { return m_allowedValues; }
            set { m_allowedValues = value; }
        }
    }
}
