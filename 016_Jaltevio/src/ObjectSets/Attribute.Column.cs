using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    /// <summary>
    /// The column part of Attribute: its name, data type and the value of each object, held here.
    /// </summary>
    public partial class Attribute
    {
        private Dictionary<Key, object> m_values = new Dictionary<Key, object>();
        private IAttribute m_parent;
        private bool m_readOnly;
        private bool m_disableEvents;
        private IExtendedPropertyDictionary m_extendedProperties;
        private string m_fileName;
        private string m_suggestedFileName;
        private bool m_saved;
        private bool m_mustBeSaved;

        /// <summary>
        /// A new attribute of the object set, signed into owner under its name by the caller. An
        /// attribute of shapes is a spatial one, drawable when its shapes are 2D; an attribute of numbers
        /// is a scalar one.
        /// </summary>
        internal static Attribute Create(LIString name, Type dataType, IObjectSet objectSet, IAttributeDictionary owner)
        {
            Attribute attribute;
            if (typeof(Jaltevio.Geometry.TwoD.IShape).IsAssignableFrom(dataType))
            {
                attribute = new DrawableSpatialAttribute(name, dataType, objectSet);
            }
            else if (typeof(Jaltevio.Geometry.IShapeND).IsAssignableFrom(dataType))
            {
                attribute = new SpatialAttribute(name, dataType, objectSet);
            }
            else if (dataType != null && !dataType.IsEnum && Type.GetTypeCode(dataType) >= TypeCode.SByte && Type.GetTypeCode(dataType) <= TypeCode.Decimal)
            {
                attribute = new ScalarAttribute(name, dataType, objectSet);
            }
            else
            {
                attribute = new Attribute(name, dataType, objectSet);
            }
            attribute.m_ownerDictionary = owner;
            return attribute;
        }

        public virtual IObjectSet ObjectSet
        {
            get
            {
                return m_objectSet != null ? m_objectSet.Target as IObjectSet : null;
            }
        }

        public virtual LIString Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public virtual Type DataType
        {
            get
            {
                return m_dataType;
            }
        }

        public virtual bool ReadOnly
        {
            get
            {
                return m_readOnly;
            }
            set
            {
                m_readOnly = value;
            }
        }

        /// <summary>
        /// Values of a comparable data type can be sorted.
        /// </summary>
        public virtual bool IsSortable
        {
            get
            {
                return m_dataType != null && typeof(IComparable).IsAssignableFrom(m_dataType);
            }
        }

        /// <summary>
        /// Values of a type that converts to and from text.
        /// </summary>
        public virtual bool IsTextConvertible
        {
            get
            {
                if (m_dataType == null)
                {
                    return false;
                }
                TypeConverter converter = TypeDescriptor.GetConverter(m_dataType);
                return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
            }
        }

        /// <summary>
        /// The value of the object of that key, or null when it has none. A read-only attribute
        /// refuses values.
        /// </summary>
        public virtual object this[Key key]
        {
            get
            {
                object value;
                return m_values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                if (m_readOnly)
                {
                    throw new global::System.Exception(string.Format(Library.LocalizedString("Attribute '{0}' is read-only"), m_name.Value));
                }
                m_values[key] = value;
            }
        }

        /// <summary>
        /// Null for an attribute that has no sub-attribute, as its callers read it.
        /// </summary>
        public virtual IAttributeDictionary SubAttributes
        {
            get
            {
                return m_subAttributes;
            }
        }

        /// <summary>
        /// The dictionary that a sub-attribute signs into when it is made; made with the first one.
        /// </summary>
        internal IAttributeDictionary SubAttributeDictionary
        {
            get
            {
                if (m_subAttributes == null)
                {
                    m_subAttributes = new AttributeDictionary(this.ObjectSet);
                }
                return m_subAttributes;
            }
        }

        public virtual IAttribute Parent
        {
            get
            {
                return m_parent;
            }
        }

        /// <summary>
        /// Drops the value of the object of that key.
        /// </summary>
        internal virtual void RemoveValue(Key key)
        {
            m_values.Remove(key);
        }

        public virtual IExtendedPropertyDictionary ExtendedProperties
        {
            get
            {
                if (m_extendedProperties == null)
                {
                    m_extendedProperties = new ExtendedPropertyDictionary();
                }
                return m_extendedProperties;
            }
        }

        public virtual bool ExtendedPropertyExists(LIString name)
        {
            return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
        }

        public virtual bool DisableEvents
        {
            get
            {
                return m_disableEvents;
            }
            set
            {
                m_disableEvents = value;
            }
        }

        public virtual string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        public virtual string SuggestedFileName
        {
            get
            {
                return m_suggestedFileName;
            }
            set
            {
                m_suggestedFileName = value;
            }
        }

        public virtual bool Saved
        {
            get
            {
                return m_saved;
            }
            set
            {
                m_saved = value;
            }
        }

        public virtual bool MustBeSaved
        {
            get
            {
                return m_mustBeSaved;
            }
            set
            {
                m_mustBeSaved = value;
            }
        }

        /// <summary>
        /// An attribute is saved with its object set.
        /// </summary>
        public virtual bool Save()
        {
            global::Jaltevio.IO.ISaveable objectSet = this.ObjectSet as global::Jaltevio.IO.ISaveable;
            return objectSet != null && objectSet.Save();
        }
    }
}
