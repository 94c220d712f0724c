using System.Collections.Generic;
using Jaltevio.System.Collections;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The list half of InteractorCollection: the interactors of a 3D view in order, each change
    /// told through the collection events and marking the enumerators made before it stale.
    /// </summary>
    public partial class InteractorCollection
    {
        private readonly List<IInteractor> m_items = new List<IInteractor>();

        /// <summary>
        /// An empty collection. The engine gives the native collection; here the proxy is made over
        /// none.
        /// </summary>
        internal unsafe InteractorCollection()
            : this((Jaltevio.System.Template.NativeHandle13*)null)
        {
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IInteractor this[int index]
        {
            get { return m_items[index]; }
            set
            {
                // Read first so both events carry the replaced item. An index out of range throws
                // here, before any event is raised.
                IInteractor previous = m_items[index];
                raise_ItemChanging(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, index, value, previous));
                m_items[index] = value;
                // Set after the list changes and before the -ed event, so enumerators made earlier
                // are already stale when handlers run.
                m_dirty = true;
                raise_ItemChanged(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanged, index, value, previous));
            }
        }

        public virtual void Add(IInteractor item)
        {
            // Goes through Insert so adding raises the same two events, with the index equal to
            // the old count.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IInteractor item)
        {
            // The adding event is raised before the list is touched. An index past Count throws
            // only after handlers have been told.
            raise_ItemAdding(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, index, item));
            m_items.Insert(index, item);
            m_dirty = true;
            raise_ItemAdded(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdded, index, item));
        }

        public virtual int IndexOf(IInteractor item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IInteractor item)
        {
            return m_items.Contains(item);
        }

        public virtual bool Remove(IInteractor item)
        {
            int index = m_items.IndexOf(item);
            // An item that is not there gives false with no events. Only the first equal item is
            // removed.
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public virtual void RemoveAt(int index)
        {
            // Read first so both events carry the removed item. A bad index throws before any
            // event.
            IInteractor item = m_items[index];
            raise_ItemRemoving(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, index, item));
            m_items.RemoveAt(index);
            m_dirty = true;
            raise_ItemRemoved(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoved, index, item));
        }

        public virtual void Clear()
        {
            // Clearing an empty collection still raises both events and marks enumerators stale.
            raise_Clearing(this, new CollectionEventArgs(CollectionEventTypeEnum.cetClearing));
            m_items.Clear();
            m_dirty = true;
            raise_Cleared(this, new CollectionEventArgs(CollectionEventTypeEnum.cetCleared));
        }
    }
}
