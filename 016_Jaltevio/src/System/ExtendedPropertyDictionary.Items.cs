using System;
using System.Collections.Generic;

using Jaltevio.System.Collections;

namespace Jaltevio.System
{
    /// <summary>
    /// The properties of the dictionary, in the order they were added and keyed by their names:
    /// each change raises the dictionary's "ing" event (a handler may deny it by clearing
    /// AllowChange) and then its "ed" event.
    /// </summary>
    public partial class ExtendedPropertyDictionary
    {
        private List<IExtendedProperty> m_items = new List<IExtendedProperty>();

        /// <summary>
        /// Creates an empty dictionary.
        /// </summary>
        public ExtendedPropertyDictionary()
        {
            m_values = new ValuesCollection(this);
            // The handle is made at once: subscribing to the dictionary's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual LIString[] Keys
        {
            get { return m_items.ConvertAll(p => p.Name).ToArray(); }
        }

        /// <summary>
        /// The property of the name given, added with no value when missing; setting it replaces
        /// the property of that name, or adds it.
        /// </summary>
        public virtual IExtendedProperty this[LIString key]
        {
            get
            {
                int index = IndexOfKey(key);
                if (index < 0)
                {
                    Add(new ExtendedProperty(key));
                    index = m_items.Count - 1;
                }
                return m_items[index];
            }
            set
            {
                int index = IndexOfKey(key);
                if (index < 0)
                {
                    Add(key, value);
                    return;
                }
                IExtendedProperty previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, key, value, previous);
                raise_ItemChanging(this, e);
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual IExtendedProperty this[string name]
        {
            get { return this[new LIString(name, false)]; }
        }

        public virtual bool ContainsKey(LIString key)
        {
            return IndexOfKey(key) >= 0;
        }

        /// <summary>
        /// Adds a property under the key given; a key already present is an error.
        /// </summary>
        public virtual void Add(LIString key, IExtendedProperty value)
        {
            if (IndexOfKey(key) >= 0)
            {
                throw new ArgumentException(string.Format(Library.LocalizedString("Property '{0}' already exists"), key));
            }
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, key, value);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            m_items.Add(value);
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual void Add(IExtendedProperty value)
        {
            Add(value.Name, value);
        }

        /// <summary>
        /// Adds the properties of another dictionary; those of a name already present replace it
        /// when overwriteExisting is set, and are left out otherwise.
        /// </summary>
        public virtual void Add(IExtendedPropertyDictionary value, bool overwriteExisting)
        {
            foreach (IExtendedProperty property in value.Values)
            {
                if (!ContainsKey(property.Name))
                {
                    Add(property);
                }
                else if (overwriteExisting)
                {
                    this[property.Name] = property;
                }
            }
        }

        public virtual bool Remove(LIString key)
        {
            int index = IndexOfKey(key);
            if (index < 0)
            {
                return false;
            }
            IExtendedProperty item = m_items[index];
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, key, item);
            raise_ItemRemoving(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), e.DenialDescription));
            }
            m_items.RemoveAt(index);
            e.EventType = CollectionEventTypeEnum.cetItemRemoved;
            raise_ItemRemoved(this, e);
            return true;
        }

        public virtual void Remove(IExtendedProperty value)
        {
            if (IndexOf(value) >= 0)
            {
                Remove(value.Name);
            }
        }

        public virtual void Clear()
        {
            if (m_items.Count == 0)
            {
                return;
            }
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
            raise_Clearing(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection clearing denied: {0}"), e.DenialDescription));
            }
            m_items.Clear();
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

        /// <summary>
        /// Writes the number of properties, then each property.
        /// </summary>
        public virtual void Write(Serialization.Binary.IWriter writer)
        {
            writer.Write((object)m_items.Count);
            foreach (IExtendedProperty property in m_items)
            {
                writer.Write(property);
            }
        }

        /// <summary>
        /// Reads back what Write wrote, replacing the properties of the same names.
        /// </summary>
        public virtual void Read(Serialization.Binary.IReader reader)
        {
            object count = null;
            reader.Read(ref count);
            for (int i = 0; i < (int)count; i++)
            {
                object item = null;
                reader.Read(ref item);
                IExtendedProperty property = item as IExtendedProperty;
                if (property != null)
                {
                    this[property.Name] = property;
                }
            }
        }

        internal IExtendedProperty GetItem(int index)
        {
            return m_items[index];
        }

        internal int IndexOf(IExtendedProperty item)
        {
            return m_items.IndexOf(item);
        }

        private int IndexOfKey(LIString key)
        {
            return m_items.FindIndex(p => Equals(p.Name, key));
        }
    }
}
