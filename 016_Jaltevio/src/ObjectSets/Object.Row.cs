using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    /// <summary>
    /// The row part of Object: its object set and key; its values are those of the set's attributes
    /// for its key.
    /// </summary>
    public partial class Object
    {
        private IObjectSet m_objectSet;
        private Key m_key;

        internal Object(IObjectSet objectSet, Key key)
        {
            m_objectSet = objectSet;
            m_key = key;
            m_ownerDictionary = objectSet != null ? objectSet.Objects : null;
        }

        public virtual IObjectSet ObjectSet
        {
            get
            {
                return m_objectSet;
            }
        }

        public virtual Key Key
        {
            get
            {
                return m_key;
            }
        }

        public virtual object this[LIString attributeName]
        {
            get
            {
                return m_objectSet[attributeName, m_key];
            }
            set
            {
                m_objectSet[attributeName, m_key] = value;
            }
        }
    }
}
