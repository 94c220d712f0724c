namespace Jaltevio.Measurements
{
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// A list of units, found by position, by symbol or by name: each change raises the
    /// collection's "ing" event (a handler may deny it by clearing AllowChange) and then its "ed"
    /// event, and stops the enumerations under way.
    /// </summary>
    public partial class UnitCollection
    {
        private List<IUnit> m_items = new List<IUnit>();

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public UnitCollection()
        {
            // The handle is made at once: subscribing to the collection's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IUnit this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, m_items[index]);
                Raise(e, raise_ItemChanging, "Collection item modification denied: {0}");
                m_items[index] = value;
                m_dirty = true;
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        /// <summary>
        /// The unit of the symbol given ("mm"); an unknown symbol is an error.
        /// </summary>
        public virtual IUnit this[string symbol]
        {
            get
            {
                IUnit unit = m_items.Find(u => u.Symbol == symbol);
                if (unit == null)
                {
                    throw new KeyNotFoundException(string.Format(Library.LocalizedString("Unit '{0}' not found"), symbol));
                }
                return unit;
            }
        }

        public virtual IUnit this[LIString name]
        {
            get
            {
                IUnit unit = m_items.Find(u => Equals(u.Name, name));
                if (unit == null)
                {
                    throw new KeyNotFoundException(string.Format(Library.LocalizedString("Unit '{0}' not found"), name));
                }
                return unit;
            }
        }

        public virtual void Add(IUnit item)
        {
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IUnit item)
        {
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
            Raise(e, raise_ItemAdding, "Collection item insertion denied: {0}");
            m_items.Insert(index, item);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual void RemoveAt(int index)
        {
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, m_items[index]);
            Raise(e, raise_ItemRemoving, "Collection item removal denied: {0}");
            m_items.RemoveAt(index);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemRemoved;
            raise_ItemRemoved(this, e);
        }

        public virtual bool Remove(IUnit item)
        {
            int index = IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public virtual void Clear()
        {
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
            Raise(e, raise_Clearing, "Collection clearing denied: {0}");
            m_items.Clear();
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

        public virtual bool Contains(IUnit item)
        {
            return IndexOf(item) >= 0;
        }

        /// <summary>
        /// The position of the very unit given (not of an equal one).
        /// </summary>
        public virtual int IndexOf(IUnit item)
        {
            return m_items.FindIndex(u => (object)u == (object)item);
        }

        private void Raise(CollectionEventArgs e, Action<object, ICollectionEventArgs> raise, string denial)
        {
            raise(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString(denial), e.DenialDescription));
            }
        }
    }
}
