using System;
using System.Collections.Generic;

using Jaltevio.System.Collections;

namespace Jaltevio.System
{
    /// <summary>
    /// The list of the collection: the items are held here, each change raising the collection's
    /// "ing" event (a handler may deny it by clearing AllowChange) and then its "ed" event.
    /// </summary>
    public partial class StringCollection
    {
        private List<string> m_items = new List<string>();

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public StringCollection()
        {
            // The handle is made at once: subscribing to the collection's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual string this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                string previous = m_items[index];
                // The changing event carries the index, the new value and the previous one. The
                // same arguments are then reused for the changed event with only the type
                // switched, so whatever a handler set on them is still there.
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                if (e.AllowChange == false)
                {
                    // A denial throws before the list is touched, so the collection stays as it
                    // was.
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                m_dirty = true;
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(string item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(string item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(string item)
        {
            // Goes through Insert, so adding raises the adding and added events at index Count.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, string item)
        {
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            // An index above Count makes List.Insert throw, but only after the adding event was
            // raised.
            m_items.Insert(index, item);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual bool Remove(string item)
        {
            // Only the first equal string is removed, found by an ordinal, case-sensitive
            // comparison.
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
            // A bad index throws here, before any event is raised.
            string item = m_items[index];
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
            // Clearing an empty collection raises no event.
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
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

        /// <summary>
        /// Returns a value indicating if the collection holds the string, compared with or without
        /// case.
        /// </summary>
        public virtual bool Contains(string @string, bool caseSensitive)
        {
            // Ordinal comparisons do not depend on culture: "abc" matches "ABC" only when case is
            // ignored.
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return m_items.Exists(s => string.Equals(s, @string, comparison));
        }

        /// <summary>
        /// Returns a new collection holding the same strings, with the same item names.
        /// </summary>
        public virtual object Clone()
        {
            StringCollection clone = new StringCollection();
            // Items go straight into the list, so the clone raises no adding events. Its dirty
            // flag is not copied.
            clone.m_items.AddRange(m_items);
            clone.m_itemsName = m_itemsName;
            clone.m_itemName = m_itemName;
            return clone;
        }
    }
}
