using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Images
{
    /// <summary>
    /// The property part of ImageExtendedProperty that the engine held: an extended property whose
    /// value is an image, with its name, features and allowed values.
    /// </summary>
    public partial class ImageExtendedProperty
    {
        private LIString m_name;
        private object m_value;
        private ExtendedPropertyFeaturesEnum m_extendedPropertyFeatures = ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent;
        private Pair<object, LIString>[] m_allowedValues;

        public virtual LIString Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The image; a change is announced by PropertyChanging (which may deny it) and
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
        /// True: the value is an image.
        /// </summary>
        public virtual bool IsTyped
        {
            get { return true; }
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
        /// A plain extended property of the same name, image, features and allowed values.
        /// </summary>
        public virtual object Clone()
        {
            ExtendedProperty clone = new ExtendedProperty(m_name, m_value);
            clone.ExtendedPropertyFeatures = m_extendedPropertyFeatures;
            clone.AllowedValues = m_allowedValues;
            return clone;
        }
    }
}
