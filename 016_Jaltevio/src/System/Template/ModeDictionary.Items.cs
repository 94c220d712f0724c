using System;
using System.Collections.Generic;

using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.Images.Capture
{
    /// <summary>
    /// The modes of an imager, in the order they were added and keyed by their names: each
    /// change raises the dictionary's "ing" event (a handler may deny it by clearing AllowChange)
    /// and then its "ed" event.
    /// </summary>
    public partial class ModeDictionary
    {
        private List<KeyValuePair<LIString, IMode>> m_items = new List<KeyValuePair<LIString, IMode>>();

        /// <summary>
        /// Creates an empty dictionary.
        /// </summary>
        public ModeDictionary()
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
            get { return m_items.ConvertAll(p => p.Key).ToArray(); }
        }

        /// <summary>
        /// The mode of the name given; setting it replaces the mode of that name, or adds it.
        /// </summary>
        public virtual IMode this[LIString key]
        {
            get
            {
                int index = IndexOfKey(key);
                if (index < 0)
                {
                    throw new KeyNotFoundException(string.Format(Library.LocalizedString("Mode '{0}' not found"), key));
                }
                return m_items[index].Value;
            }
            set
            {
                int index = IndexOfKey(key);
                if (index < 0)
                {
                    Add(key, value);
                    return;
                }
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, key, value, m_items[index].Value);
                raise_ItemChanging(this, e);
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = new KeyValuePair<LIString, IMode>(key, value);
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual IMode this[string name]
        {
            get { return this[new LIString(name, false)]; }
        }

        public virtual bool ContainsKey(LIString key)
        {
            return IndexOfKey(key) >= 0;
        }

        /// <summary>
        /// Adds a mode under the key given, which becomes the mode's name (the name its views list it
        /// by); a key already present is an error.
        /// </summary>
        public virtual void Add(LIString key, IMode value)
        {
            if (IndexOfKey(key) >= 0)
            {
                throw new ArgumentException(string.Format(Library.LocalizedString("Mode '{0}' already exists"), key));
            }
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, key, value);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            if (value is IExtendedPropertiesContainer)
                ExtendedPropertiesHelper.Name[value] = key;
            m_items.Add(new KeyValuePair<LIString, IMode>(key, value));
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual bool Remove(LIString key)
        {
            int index = IndexOfKey(key);
            if (index < 0)
            {
                return false;
            }
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, key, m_items[index].Value);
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

        internal IMode GetItem(int index)
        {
            return m_items[index].Value;
        }

        internal int IndexOf(IMode item)
        {
            return m_items.FindIndex(p => p.Value == item);
        }

        private int IndexOfKey(LIString key)
        {
            return m_items.FindIndex(p => Equals(p.Key, key));
        }
    }
}
