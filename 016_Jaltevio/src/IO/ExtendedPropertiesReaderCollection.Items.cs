using System;
using System.Collections.Generic;

using Jaltevio.System.Collections;

namespace Jaltevio.IO
{
    /// <summary>
    /// The list of a extended properties reader collection: the items are held here, each change raising the
    /// collection's "ing" event (a handler may deny it by clearing AllowChange) and then its "ed"
    /// event.
    /// </summary>
    public partial class ExtendedPropertiesReaderCollection
    {
        private List<IExtendedPropertiesReader> m_items = new List<IExtendedPropertiesReader>();

        /// <summary>
        /// Creates an empty extended properties reader collection.
        /// </summary>
        public ExtendedPropertiesReaderCollection()
        {
            // The handle is made at once: subscribing to the collection's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IExtendedPropertiesReader this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                // The old reader is read first, so a bad index throws before any event. The
                // Changing event carries both the new and the old reader.
                IExtendedPropertiesReader previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                // A denial throws before the list is touched, so the old reader stays in place and
                // no Changed event follows.
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                m_dirty = true;
                // The same arguments object is reused for the "ed" event with only its type
                // switched. Anything a handler set on it during the "ing" event is still there.
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(IExtendedPropertiesReader item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IExtendedPropertiesReader item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(IExtendedPropertiesReader item)
        {
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IExtendedPropertiesReader item)
        {
            // An insertion event carries no previous item. An index equal to Count appends.
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            m_items.Insert(index, item);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual bool Remove(IExtendedPropertiesReader item)
        {
            // Only the first equal reader is removed. A reader not held returns false and raises
            // no event.
            int index = m_items.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public virtual void RemoveAt(int index)
        {
            // Reading the reader first makes a bad index throw before the Removing event, and lets
            // both events name it.
            IExtendedPropertiesReader item = m_items[index];
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
            raise_ItemRemoving(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), e.DenialDescription));
            }
            m_items.RemoveAt(index);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemRemoved;
            raise_ItemRemoved(this, e);
        }

        public virtual void Clear()
        {
            // Clearing an empty collection raises no events and cannot be denied.
            if (m_items.Count == 0)
            {
                return;
            }
            // A clear carries no index or item, since it touches the whole list.
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
            raise_Clearing(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection clearing denied: {0}"), e.DenialDescription));
            }
            m_items.Clear();
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

    }
}
