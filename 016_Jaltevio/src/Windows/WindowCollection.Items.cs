using System;
using System.Collections.Generic;

using Jaltevio.System.Collections;

namespace Jaltevio.Windows
{
    /// <summary>
    /// The list of a window collection: the items are held here, each change raising the
    /// collection's "ing" event (a handler may deny it by clearing AllowChange) and then its "ed"
    /// event.
    /// </summary>
    public partial class WindowCollection
    {
        private List<IWindow> m_items = new List<IWindow>();

        /// <summary>
        /// Creates an empty window collection.
        /// </summary>
        public WindowCollection()
        {
            // The handle is made at once: subscribing to the collection's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IWindow this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                IWindow previous = m_items[index];
                // Both the new and the previous window go with the changing event. The same
                // arguments then serve the changed event.
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                if (e.AllowChange == false)
                {
                    // Thrown before the list is touched, so a denied change leaves it as it was.
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                m_dirty = true;
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(IWindow item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IWindow item)
        {
            // Contains, IndexOf and Remove compare windows with their Equals, which is by
            // reference unless a window overrides it.
            return m_items.Contains(item);
        }

        public virtual void Add(IWindow item)
        {
            // Appends through Insert, so it raises the adding and added events at index Count.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IWindow item)
        {
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            // A bad index throws here, after the adding event was already raised.
            m_items.Insert(index, item);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual bool Remove(IWindow item)
        {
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
            // A bad index throws here, before any event.
            IWindow item = m_items[index];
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
            // An empty collection is cleared without raising any event.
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
            // Every window goes at once. No removing event is raised per window, only the clearing
            // pair.
            m_items.Clear();
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

    }
}
