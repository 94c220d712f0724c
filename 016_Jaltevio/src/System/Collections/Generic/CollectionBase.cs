/*
 * Keeps items in an inner T_CollectionImpl list and routes each add, insert, removal, indexer set
 * and clear through before and after events; a before-handler that clears AllowChange makes the
 * operation throw instead of changing the list. With multiple insertion off, an item already
 * present is silently not added. MinimizeEvents decides whether indexer sets and Clear are
 * reported per item or as one change or clear. WriteXml writes one element per item, with a Type
 * attribute only when the type changes, and ReadXml reverses this by carrying m_lastType forward.
 * StrongCollectionImpl is a List-based inner store.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Jaltevio.System.Serialization.Xml;
namespace Jaltevio.System.Collections.Generic
{
    /// <summary>
    /// T_CollectionImpl must be an IList&lt;T_Item&gt; with a parameterless constructor, because
    /// every constructor creates the inner store itself with new T_CollectionImpl().
    /// </summary>
    public class CollectionBase<T_Item, T_CollectionImpl> : ICollection<T_Item>, ICollectionEvents, ISerializable where T_CollectionImpl : IList<T_Item>, new()
	{
        /// <summary>
        /// The inner list that holds the items; all reads and writes are delegated to it, and the
        /// events fire around the writes.
        /// </summary>
        protected T_CollectionImpl m_collection;
        /// <summary>
        /// Runtime type of the most recent item written or read, so that consecutive items of one
        /// type share a single Type attribute; WriteXml and ReadXml reset it to null when they
        /// start.
        /// </summary>
        protected Type m_lastType;
        /// <summary>
        /// Whether the current item's element was self-closing. ReadXmlItem captures it before the
        /// start tag is consumed, and it is read afterwards to skip the item data and the end tag.
        /// </summary>
        protected bool m_isEmptyElement;

        /// <summary>
        /// When false, Add and Insert ignore an item the inner list already contains, and the
        /// indexer setter refuses such a value.
        /// </summary>
        public bool m_allowMultipleInsertion;
        /// <summary>
        /// False turns indexer sets and Clear into RemoveAt/Insert or Remove calls, each with its
        /// own events. True changes the list directly and raises one ItemChanging/ItemChanged or
        /// Clearing/Cleared sequence.
        /// </summary>
        public bool m_minimizeEvents;
        /// <summary>
        /// Raw element names; ItemName and ItemsName fall back to Item and Items when these are
        /// null or empty.
        /// </summary>
        public string m_itemName;
        public string m_itemsName;
        /// <summary>
        /// When true, ReadXml drops items whose Type attribute cannot be resolved, and the untyped
        /// items after them that would inherit that type, instead of throwing.
        /// </summary>
        public bool m_skipUnknownItemTypes;

        /// <summary>
        /// The U1 marshaling attributes on this constructor and on the bool accessors give the
        /// flags a one-byte representation for interop; they do not change managed behaviour.
        /// </summary>
        public CollectionBase([MarshalAs(UnmanagedType.U1)] bool allowMultipleInsertion)
		{
            m_collection = new T_CollectionImpl();
            m_allowMultipleInsertion = allowMultipleInsertion;
            m_minimizeEvents = false;
            m_skipUnknownItemTypes = false;
        }
		public CollectionBase()
		{
            m_collection = new T_CollectionImpl();
            m_allowMultipleInsertion = false;
            m_minimizeEvents = false;
            m_skipUnknownItemTypes = false;
        }
		/// <summary>
		/// Copies AllowMultipleInsertion and MinimizeEvents from any ICollection of the same item
		/// type. SkipUnknownItemTypes is copied only when rhs is this exact CollectionBase
		/// instantiation, and item names are not copied.
		/// </summary>
		public CollectionBase(ICollection<T_Item> rhs)
		{
            m_collection = new T_CollectionImpl();
            m_allowMultipleInsertion = rhs.AllowMultipleInsertion;
            m_minimizeEvents = rhs.MinimizeEvents;
            CollectionBase<T_Item, T_CollectionImpl> @base;
            @base = rhs as CollectionBase<T_Item, T_CollectionImpl>;
            if (@base != null)
            {
                m_skipUnknownItemTypes = @base.SkipUnknownItemTypes;
            }
            // Items go through Add, so with multiple insertion off, duplicates in rhs collapse to
            // one entry, and a derived Add override already runs here.
            foreach (T_Item item in rhs)
            {
                Add(item);
            }
            // GC.KeepAlive(this), repeated at the end of most members, keeps this instance
            // reachable until that point in the method.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Raises the ItemRemoving event.
        /// </summary>
        internal void FireItemRemoving(T_Item item, int index)
        {
            // Raises ItemRemoving for a caller-supplied item and index without touching the list.
            // AllowChange is never checked on this path, so a handler cannot veto anything here,
            // and the args are disposed afterwards if they implement IDisposable.
            if (GetItemRemoving())
            {
                ICollectionEventArgs e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
                try
                {
                    raise_ItemRemoving(this, e);
                }
                finally
                {
                    if (e != null)
                    {
                        if (e as IDisposable is IDisposable)
                        {
                            ((IDisposable)(e as IDisposable)).Dispose();
                        }
                    }
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Raises the ItemRemoved event.
        /// </summary>
        internal void FireItemRemoved(T_Item item, int index)
        {
            // Works like FireItemRemoving but for ItemRemoved; nothing is checked after the
            // handlers return.
            if (GetItemRemoved())
            {
                ICollectionEventArgs e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetItemRemoved, (long)index, item);
                try
                {
                    raise_ItemRemoved(this, e);
                }
                finally
                {
                    if (e != null)
                    {
                        if (e as IDisposable is IDisposable)
                        {
                            ((IDisposable)(e as IDisposable)).Dispose();
                        }
                    }
                }
            }
            GC.KeepAlive(this);
        }


        #region ICollectionEvents Members

        #region ItemAdding event
        /// <summary>
        /// Each event keeps its handlers in a WeakMulticastDelegate created on first use by its Get
        /// accessor. The accessors are also tested directly in if conditions, so even a plain check
        /// in Insert or Remove creates the object, and that test decides whether args are built and
        /// the event is raised.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }

        /// <summary>
        /// The add and remove accessors are virtual, so a derived class can redirect subscriptions.
        /// </summary>
        public virtual event CollectionEventHandler ItemAdding
        {
            add
            {
                GetItemAdding().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetItemAdding().Remove(value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Packs sender and e into an argument array for Invoke; every raise_ method below uses the
        /// same pattern.
        /// </summary>
        virtual public void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            GetItemAdding().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #region ItemAdded event
        /// <summary>
        /// ItemAdded receives the same args object that ItemAdding saw, with EventType switched to
        /// cetItemAdded.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
            {
                m_ItemAdded = new WeakMulticastDelegate();
            }
            return m_ItemAdded;
        }

        public virtual event CollectionEventHandler ItemAdded
        {
            add
            {
                GetItemAdded().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetItemAdded().Remove(value);
                GC.KeepAlive(this);
            }
        }

        virtual public void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #region ItemChanging event
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
            {
                m_ItemChanging = new WeakMulticastDelegate();
            }
            return m_ItemChanging;
        }

        public virtual event CollectionEventHandler ItemChanging
        {
            add
            {
                GetItemChanging().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetItemChanging().Remove(value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// ItemChanging and ItemChanged fire only from the indexer setter, when m_minimizeEvents is
        /// true.
        /// </summary>
        virtual public void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #region ItemChanged event
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
            {
                m_ItemChanged = new WeakMulticastDelegate();
            }
            return m_ItemChanged;
        }

        public virtual event CollectionEventHandler ItemChanged
        {
            add
            {
                GetItemChanged().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetItemChanged().Remove(value);
                GC.KeepAlive(this);
            }
        }

        virtual public void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #region ItemRemoving event
        /// <summary>
        /// ItemRemoving and ItemRemoved fire from RemoveAt, from Remove and from the internal Fire
        /// methods.
        /// </summary>
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
            {
                m_ItemRemoving = new WeakMulticastDelegate();
            }
            return m_ItemRemoving;
        }

        public virtual event CollectionEventHandler ItemRemoving
        {
            add
            {
                GetItemRemoving().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetItemRemoving().Remove(value);
                GC.KeepAlive(this);
            }
        }

        virtual public void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #region ItemRemoved event
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
            {
                m_ItemRemoved = new WeakMulticastDelegate();
            }
            return m_ItemRemoved;
        }

        public virtual event CollectionEventHandler ItemRemoved
        {
            add
            {
                GetItemRemoved().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetItemRemoved().Remove(value);
                GC.KeepAlive(this);
            }
        }

        virtual public void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #region Clearing event
        /// <summary>
        /// Clear raises Clearing twice: first as cetClearing, where handlers may veto, then as
        /// cetClearing2 once the veto check has passed.
        /// </summary>
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
            {
                m_Clearing = new WeakMulticastDelegate();
            }
            return m_Clearing;
        }

        public virtual event CollectionEventHandler Clearing
        {
            add
            {
                GetClearing().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetClearing().Remove(value);
                GC.KeepAlive(this);
            }
        }

        virtual public void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #region Cleared event
        /// <summary>
        /// Cleared fires only from the MinimizeEvents branch of Clear; with the flag off, Clear
        /// reports each item through ItemRemoving and ItemRemoved instead.
        /// </summary>
        private WeakMulticastDelegate m_Cleared;
        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
            {
                m_Cleared = new WeakMulticastDelegate();
            }
            return m_Cleared;
        }

        public virtual event CollectionEventHandler Cleared
        {
            add
            {
                GetCleared().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                GetCleared().Remove(value);
                GC.KeepAlive(this);
            }
        }

        virtual public void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion

        #endregion

        #region ICollection<T_Item> Members
        public virtual int Count
        {
            get
            {
                int RetVal;
                RetVal = ((global::System.Collections.Generic.ICollection<T_Item>)(m_collection)).Count;
                GC.KeepAlive(this);
                return RetVal;
            }
        }

        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool RetVal;
                RetVal = ((global::System.Collections.Generic.ICollection<T_Item>)(m_collection)).IsReadOnly;
                GC.KeepAlive(this);
                return RetVal;
            }
        }

        /// <summary>
        /// This property has no setter; the value is fixed by the constructor, by CopyTo into a
        /// clone, or by writing the public field directly.
        /// </summary>
        public virtual bool AllowMultipleInsertion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_allowMultipleInsertion;
            }
        }
      
        public virtual bool MinimizeEvents
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_minimizeEvents;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_minimizeEvents = value;
            }
        }

        public virtual bool SkipUnknownItemTypes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_skipUnknownItemTypes;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_skipUnknownItemTypes = value;
            }
        }

        public virtual T_Item this[int index]
        {
            get
            {
                T_Item RetVal;
                RetVal = m_collection[index];
                GC.KeepAlive(this);
                return RetVal;
            }
            set
            {
                T_Item item;
                item = m_collection[index];
                // Assigning the very same reference does nothing and raises no events; an equal
                // but distinct object still goes through the replace path.
                if (ReferenceEquals(item, value))
                {
                    GC.KeepAlive(this);
                    return;
                }
                // With MinimizeEvents off, a replacement is RemoveAt followed by Insert, so
                // handlers see the remove events, then the add events, at the same index. Example:
                // in [a, b], setting this[0] to a copy that Equals a passes the check and gives
                // [a', b]. Setting this[0] to a copy equal to b returns silently and leaves [a,
                // b].
                if (m_minimizeEvents == false)
                {
                    // If the insert is vetoed after the removal, the old item is already gone and
                    // the slot is not restored.
                    if (m_allowMultipleInsertion == false && m_collection.Contains(value) && EqualityComparer<T_Item>.Default.Equals(item, value) == false)
                    {
                        GC.KeepAlive(this);
                        return;
                    }
                    // If an ItemRemoving handler vetoes, RemoveAt throws and Insert never runs, so
                    // the list is unchanged.
                    RemoveAt(index);
                    Insert(index, value);
                }
                else
                {
                    // With MinimizeEvents on, the slot is overwritten in place without the
                    // duplicate test. The args carry the new value and the old item, and the same
                    // object is reused for ItemChanged with its EventType switched.
                    ICollectionEventArgs e;
                    e = null;
                    try
                    {
                        if (GetItemChanging() || GetItemChanged())
                        {
                            e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, item);
                        }

                        if (GetItemChanging())
                        {
                            raise_ItemChanging(this, e);
                            // A handler that clears AllowChange stops the assignment: the
                            // exception is thrown before the slot is written, and the finally
                            // still disposes the args.
                            if ((e.AllowChange == false))
                            {
                                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), new Object[] { (e.DenialDescription) }));
                            }
                        }
                        m_collection[index] = value;

                        if (GetItemChanged())
                        {
                            e.EventType = CollectionEventTypeEnum.cetItemChanged;
                            raise_ItemChanged(this, e);
                        }
                    }
                    finally
                    {
                        if ((e != null))
                        {
                            if ((e as IDisposable) is IDisposable)
                            {
                                ((IDisposable)(e as IDisposable)).Dispose();
                            }
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        public virtual int IndexOf(T_Item item)
        {
            int RetVal;
            RetVal = m_collection.IndexOf(item);
            GC.KeepAlive(this);
            return RetVal;
        }
        /// <summary>
        /// The duplicate test runs before any event, so a rejected duplicate raises nothing and
        /// returns without error. The index goes straight to the inner list, which decides what an
        /// out-of-range value does.
        /// </summary>
        public virtual void Insert(int index, T_Item item)
        {
            bool expected;
            expected = true;
            if ((m_allowMultipleInsertion == false && m_collection.Contains(item) == expected))
            {
                GC.KeepAlive(this);
                return;
            }
            ICollectionEventArgs e;
            e = null;
            try
            {

                // Args are created only when ItemAdding or ItemAdded could be raised; otherwise e
                // stays null and the finally skips disposal.
                if (GetItemAdding() || GetItemAdded())
                {
                    e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
                }
                if (GetItemAdding())
                {
                    raise_ItemAdding(this, e);
                    if (e.AllowChange == false)
                    {
                        throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), new Object[] { (e.DenialDescription) }));
                    }
                }
                // The list changes only after ItemAdding has passed, and ItemAdded is raised only
                // after the change; an exception from the inner Insert skips ItemAdded.
                m_collection.Insert(index, item);
                if (GetItemAdded())
                {
                    e.EventType = CollectionEventTypeEnum.cetItemAdded;
                    raise_ItemAdded(this, e);
                }
            }
            finally
            {
                if (e != null)
                {
                    if (e as IDisposable is IDisposable)
                    {
                        ((IDisposable)(e as IDisposable)).Dispose();
                    }
                }
            }
            GC.KeepAlive(this);
        }

        public virtual void RemoveAt(int index)
        {
            T_Item item;
            // The item is read first so the args can carry it, which means any failure from an
            // invalid index happens before any event is raised.
            item = m_collection[index];
            ICollectionEventArgs e;
            e = null;
            try
            {
                if (GetItemRemoving() || GetItemRemoved())
                {
                    e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
                }

                if (GetItemRemoving())
                {
                    raise_ItemRemoving(this, e);
                    if ((e.AllowChange == false))
                    {
                        throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), new Object[] { (e.DenialDescription) }));
                    }
                }
                m_collection.RemoveAt(index);
                if (GetItemRemoved())
                {
                    e.EventType = CollectionEventTypeEnum.cetItemRemoved;
                    raise_ItemRemoved(this, e);
                }
            }
            finally
            {
                if ((e != null))
                {
                    if ((e as IDisposable) is IDisposable)
                    {
                        ((IDisposable)(e as IDisposable)).Dispose();
                    }
                }
            }
            GC.KeepAlive(this);
        }
        public virtual void Add(T_Item item)
        {
            bool expected;
            expected = true;
            if ((m_allowMultipleInsertion == false && m_collection.Contains(item) == expected))
            {
                GC.KeepAlive(this);
                return;
            }
            ICollectionEventArgs e;
            e = null;
            try
            {
                if (GetItemAdding() || GetItemAdded())
                {
                    // The reported index is Count before the add, the position an append lands on:
                    // with three items, the args carry index 3.
                    e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)Count, item);
                }
                if (GetItemAdding())
                {
                    raise_ItemAdding(this, e);
                    if ((e.AllowChange == false))
                    {
                        throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), new Object[] { (e.DenialDescription) }));
                    }
                }
                m_collection.Add(item);
                if (GetItemAdded())
                {
                    e.EventType = CollectionEventTypeEnum.cetItemAdded;
                    raise_ItemAdded(this, e);
                }
            }
            finally
            {
                if ((e != null))
                {
                    if ((e as IDisposable) is IDisposable)
                    {
                        ((IDisposable)(e as IDisposable)).Dispose();
                    }
                }
            }
            GC.KeepAlive(this);
        }

        public virtual void Clear()
        {
            // An empty collection returns at once, so neither per-item events nor Clearing/Cleared
            // fire.
            if (Count == 0)
            {
                GC.KeepAlive(this);
                return;
            }

            // With MinimizeEvents off, items are removed from the front one at a time through
            // Remove, each raising its own removal events. A veto throws out of the loop and
            // leaves the remaining items in place.
            if (m_minimizeEvents == false)
            {
                if (Count > 0)
                {
                    do
                    {
                        T_Item item = this[0];
                        // A null first item is given to Compress to take out. When Compress
                        // leaves it in place, as the base one does, Remove takes it out.
                        if (item == null)
                        {
                            Compress();
                            if (Count > 0 && this[0] == null)
                            {
                                Remove(item);
                            }
                        }
                        else
                        {
                            Remove(item);
                        }
                    }
                    while (Count > 0);
                }
            }
            else
            {
                ICollectionEventArgs e;
                e = null;
                try
                {
                    if (GetClearing() || GetCleared())
                    {
                        // Clear events carry index -1 and no item, because they concern the whole
                        // collection.
                        e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetClearing, -1L, null);
                    }

                    if (GetClearing())
                    {
                        raise_Clearing(this, e);
                        if ((e.AllowChange == false))
                        {
                            throw new global::System.Exception(String.Format(Library.LocalizedString("Collection clearing denied: {0}"), new Object[] { (e.DenialDescription) }));
                        }
                        // Handlers can tell the confirmed second call from the first, which could
                        // still be refused, by its EventType of cetClearing2.
                        e.EventType = CollectionEventTypeEnum.cetClearing2;
                        raise_Clearing(this, e);
                    }
                    m_collection.Clear();

                    if (GetCleared())
                    {
                        e.EventType = CollectionEventTypeEnum.cetCleared;
                        raise_Cleared(this, e);
                    }
                }
                finally
                {
                    if (e != null)
                    {
                        if (e as IDisposable is IDisposable)
                        {
                            ((IDisposable)(e as IDisposable)).Dispose();
                        }
                    }
                }
            }
            GC.KeepAlive(this);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains(T_Item item)
        {
            bool RetVal;
            RetVal = m_collection.Contains(item);
            GC.KeepAlive(this);
            return RetVal;
        }
        public virtual void CopyTo(T_Item[] _array, int arrayIndex)
        {
            m_collection.CopyTo(_array, arrayIndex);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Copies the settings, including both item names, then appends every item through
        /// clone.Add. The clone's events fire, items already in the clone are kept, and with
        /// multiple insertion off, items it already contains are skipped.
        /// </summary>
        protected virtual void CopyTo(CollectionBase<T_Item, T_CollectionImpl> clone)
        {
            clone.m_allowMultipleInsertion = m_allowMultipleInsertion;
            clone.m_minimizeEvents = m_minimizeEvents;
            clone.m_itemName = m_itemName;
            clone.m_itemsName = m_itemsName;
            clone.m_skipUnknownItemTypes = m_skipUnknownItemTypes;

            T_Item item;

            IEnumerator<T_Item> enumerator = GetEnumerator();
            try
            {
                while ((enumerator.MoveNext() == true))
                {
                    item = enumerator.Current;

                    clone.Add(item);
                }
            }
            finally
            {
                if ((enumerator != null))
                {
                    if (enumerator is IDisposable)
                    {
                        ((IDisposable)enumerator).Dispose();
                    }
                }
            }
            GC.KeepAlive(this);
        }

        public virtual T_Item[] ToArray()
        {
            T_Item[] RetVal;
            // The array is sized from Count and filled from position 0 by the inner CopyTo; an
            // empty collection gives a zero-length array.
            RetVal = new T_Item[Count];
            m_collection.CopyTo(RetVal, 0);
            GC.KeepAlive(this);
            return RetVal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Remove(T_Item item)
        {
            // An item that is not present returns false without raising any event.
            if ((m_collection.Contains(item) == false))
            {
                GC.KeepAlive(this);
                return false;
            }

            int index;
            // IndexOf gives the first matching position; for List-based stores such as
            // StrongCollectionImpl, that is the occurrence the inner Remove takes out, so the args
            // name the removed slot.
            index = m_collection.IndexOf(item);
            ICollectionEventArgs e;
            e = null;
            try
            {
                if (GetItemRemoving() || GetItemRemoved())
                {
                    e = Module1.CreateCollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
                }
                if (GetItemRemoving())
                {
                    raise_ItemRemoving(this, e);
                    if ((e.AllowChange == false))
                    {
                        throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), new Object[] { (e.DenialDescription) }));
                    }
                }

                // If the inner Remove reports false, the method returns false without ItemRemoved,
                // although ItemRemoving has already fired.
                if (m_collection.Remove(item) == false)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                if (GetItemRemoved())
                {
                    e.EventType = CollectionEventTypeEnum.cetItemRemoved;
                    raise_ItemRemoved(this, e);
                }
            }
            finally
            {
                if (e != null)
                {
                    if (e as IDisposable is IDisposable)
                    {
                        ((IDisposable)(e as IDisposable)).Dispose();
                    }
                }
            }
            GC.KeepAlive(this);
            return true;
        }
        public virtual IEnumerator<T_Item> GetEnumerator()
        {
            IEnumerator<T_Item> RetVal;
            RetVal = m_collection.GetEnumerator();
            GC.KeepAlive(this);
            return RetVal;
        }
        public virtual IEnumerator GetUntypedEnumerator()
        {
            IEnumerator<T_Item> RetVal;
            RetVal = m_collection.GetEnumerator();
            GC.KeepAlive(this);
            return RetVal;
        }
        /// <summary>
        /// The non-generic enumerator goes through the virtual GetUntypedEnumerator, so overriding
        /// that method changes what non-generic iteration sees.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetUntypedEnumerator();
        }

        #endregion

        #region ISerializable Members
        public virtual string ItemName
        {
            get
            {
                string RetVal;
                // Null or empty falls back to Item, the element name written for each entry.
                if (String.IsNullOrEmpty(m_itemName))
                {
                    RetVal = "Item";
                }
                else
                {
                    RetVal = m_itemName;
                }
                return RetVal;
            }
            set
            {
                m_itemName = value;

                // Setting a name also sets the plural, but only when none was set before. ItemName
                // = Point gives ItemsName Points; a later ItemName = Line leaves Points in place.
                if ((m_itemsName == null && value != null))
                {
                    m_itemsName = m_itemName + "s";
                }
                GC.KeepAlive(this);
            }
        }

        public virtual string ItemsName
        {
            get
            {
                string RetVal;
                // Null or empty falls back to Items, the name of the element wrapping the whole
                // collection.
                if (String.IsNullOrEmpty(m_itemsName))
                {
                    RetVal = "Items";
                }
                else
                {
                    RetVal = m_itemsName;
                }
                return RetVal;
            }
            set
            {
                m_itemsName = value;
            }
        }

        public virtual void WriteXml(XmlWriter w)
        {
            // Resetting m_lastType makes the first written item always carry a Type attribute.
            m_lastType = null;
            WriteXmlStartElement(ItemsName, w);
            T_Item item;

            IEnumerator<T_Item> enumerator = GetEnumerator();
            try
            {
                while ((enumerator.MoveNext() == true))
                {
                    item = enumerator.Current;
                    // A null item has no type or value to record, so it is not written.
                    if (item == null)
                    {
                        continue;
                    }

                    WriteXmlItemStartElement(item, ItemName, w);
                    // Type is written only when the runtime type changes: the items 1, 2 and "a"
                    // give Type=System.Int32 on the first, nothing on the second and
                    // Type=System.String on the third. It must come after the start element and
                    // before the data, while the start tag is still open for attributes.
                    if (item.GetType() != m_lastType)
                    {
                        w.WriteAttributeString("Type", item.GetType().FullName);
                        m_lastType = item.GetType();
                    }
                    WriteXmlItemData(item, w);
                    WriteXmlItemEndElement(item, ItemName, w);
                }
            }
            finally
            {
                if ((enumerator != null))
                {
                    if (enumerator is IDisposable)
                    {
                        ((IDisposable)enumerator).Dispose();
                    }
                }
            }
            // WriteFullEndElement always emits a separate end tag, even with no items. ReadXml
            // needs this: after ReadStartElement it expects an EndElement node, and a self-closing
            // element has none.
            w.WriteFullEndElement();
            GC.KeepAlive(this);
        }

        public virtual void ReadXml(XmlReader r)
        {
            bool expected;
            expected = true;

            // Existing items are removed first, with the usual Clear events and vetoes, so the
            // result holds only what was read.
            Clear();
            m_lastType = null;
            r.ReadStartElement(ItemsName);
            if (r.NodeType != XmlNodeType.EndElement)
            {
                T_Item item;
                bool get;

                do
                {
                    // Each item is read through its own reader, so anything ReadXmlItem leaves
                    // unread, such as the rest of a skipped item, does not affect r. Because r
                    // itself is not read inside the loop, moving it past the item has to happen in
                    // this call.
                    XmlTextReader outer = GetOuterXmlReader(r);

                    item = ReadXmlItem(outer, out get);
                    // Items that ReadXmlItem rejects, such as skipped unknown types, are dropped.
                    // The others go through the virtual AddItem, and so through Add with its
                    // duplicate rule and events.
                    if ((get == expected))
                    {
                        AddItem(item);
                    }
                }
                while (r.NodeType != XmlNodeType.EndElement);
            }
          
            r.ReadEndElement();
            GC.KeepAlive(this);
        }

        virtual public XmlTextReader GetOuterXmlReader(XmlReader r)
        {
            XmlTextReader RetVal;
            RetVal = Jaltevio.System.Xml.Helper.GetOuterXmlReader(r);
            GC.KeepAlive(this);
            return RetVal;
        }

        public virtual void Compress()
        {
        }

        protected virtual void WriteXmlStartElement(string itemsName, XmlWriter w)
        {
            w.WriteStartElement(ItemsName);
            GC.KeepAlive(this);
        }
        protected virtual void WriteXmlItemStartElement(T_Item item, string itemName, XmlWriter w)
        {
            w.WriteStartElement(ItemName);
            GC.KeepAlive(this);
        }
        protected virtual void WriteXmlItemEndElement(T_Item item, string itemName, XmlWriter w)
        {
            w.WriteEndElement();
            GC.KeepAlive(this);
        }
        /// <summary>
        /// An item whose runtime type Helper.IsDerivedFrom reports as ISerializable writes its own
        /// content; other items get a Value attribute from ToString. For that round trip, the
        /// ToString text must be convertible back to the same type by Convert.ChangeType.
        /// </summary>
        protected virtual void WriteXmlItemData(T_Item item, XmlWriter w)
        {
            bool expected;
            expected = true;
            if ((Helper.IsDerivedFrom(item.GetType(), typeof(ISerializable)) == expected))
            {
                ((ISerializable)(item)).WriteXml(w);
            }
            else
            {
                w.WriteAttributeString("Value", item.ToString());
            }
            GC.KeepAlive(this);
        }
        protected virtual void ReadXmlItemStartElement(T_Item item, string itemName, XmlReader r)
        {
            // Consumes the item's start tag; for a self-closing element, this consumes the whole
            // element.
            r.ReadStartElement(itemName);
            GC.KeepAlive(this);
        }
        protected virtual void ReadXmlItemEndElement(T_Item item, string itemName, XmlReader r)
        {
            // A self-closing element has no end tag to read. Otherwise the reader should be on the
            // item's end tag; if content remains, a medium-level warning names m_lastType and the
            // tag is left unread on the per-item reader.
            if ((m_isEmptyElement == false))
            {
                if ((r.NodeType != XmlNodeType.EndElement))
                {
                    string typeName;
                    if ((m_lastType != null))
                    {
                        typeName = m_lastType.FullName;
                    }
                    else
                    {
                        typeName = "";
                    }

                    Library.ErrorManager.Warn((IException)new Exception(String.Format(Library.LocalizedString("Element of type '{0}' has not been fully deserialized (trailing data found)"), new Object[] { (typeName) })), WarningLevelEnum.wlMedium, Library.LocalizedString("Serialization"));
                }
                else
                {
                    r.ReadEndElement();
                }
            }
            GC.KeepAlive(this);
        }
        protected virtual T_Item ReadXmlItem(XmlReader r, out bool success)
        {
            bool truecond;
            truecond = true;

            success = true;
            Type type;
            T_Item retValue = default(T_Item);
            // An item without a Type attribute takes the type of the previous item, matching how
            // WriteXml omits repeated types.
            type = m_lastType;

            string typeStr, valueStr;
            // Both attributes and IsEmptyElement are read before ReadXmlItemStartElement, because
            // once the start tag is consumed, the reader has moved off the element and its
            // attributes.
            typeStr = r.GetAttribute("Type");
            valueStr = (r.GetAttribute("Value"));
            m_isEmptyElement = r.IsEmptyElement;
            // retValue is still default(T_Item) when it is passed here.
            ReadXmlItemStartElement(retValue, ItemName, r);
            if ((String.IsNullOrEmpty(typeStr) == false))
            {
                type = Helper.GetType(typeStr);
                if ((type == null))
                {
                    if ((m_skipUnknownItemTypes == truecond))
                    {
                        // Skipping resets m_lastType, so the following items without a Type
                        // attribute also have no type and are skipped by the branch below rather
                        // than read as the previous type.
                        m_lastType = null;
                        success = false;
                        // Returns before the end element is handled; the rest of this item stays
                        // on the per-item reader.
                        return retValue;
                    }
                    else
                    {
                        throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item type is unknown ({0})"), new Object[] { typeStr }));
                    }
                }
                // A resolved type must be T_Item or assignable to it, otherwise the later cast to
                // T_Item would fail; the error names the type string.
                if ((typeof(T_Item).IsAssignableFrom(type) == false))
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item type is not compatible with the collection ({0})"), new Object[] { typeStr }));
                }
            }
            else if (type == null && m_skipUnknownItemTypes == truecond)
            {
                // An untyped item after a skipped or missing type is skipped too when
                // SkipUnknownItemTypes is on. With the flag off, reading goes on with a null type,
                // and creating or converting the value then throws.
                success = false;
                return retValue;
            }
            // The resolved type is kept for the next item.
            m_lastType = type;
            // An instance is created when there is no Value attribute, or when Value is empty and
            // the type is not string; otherwise the Value text is converted. Type=System.Int32
            // Value=42 gives 42 through Convert.ChangeType, while Type=System.String with an empty
            // Value gives an empty string.
            if (String.IsNullOrEmpty(valueStr) == truecond && (valueStr == null || type != typeof(string)))
            {
                bool readXmlRequired;

                readXmlRequired = false;
                try
                {
                    retValue = (GetNewItem(type, r, out readXmlRequired));
                }
                catch (global::System.Exception _ex)
                {
                    // Any creation failure, including the unknown-type exception from GetNewItem,
                    // is rethrown with the type name and the inner message folded into the text.
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Failed to create collection item instance ({0}): {1}"), new Object[] { (type != null ? type.FullName : ""), (_ex.Message) }));
                }

                // Content is read only when the item did not already read itself through an
                // XmlReader constructor and the element has content; a self-closing element leaves
                // the new instance as constructed.
                if ((readXmlRequired == truecond && m_isEmptyElement == false))
                {
                    ReadXmlItemData(ref retValue, r);
                }
            }
            else
            {
                retValue = (T_Item)Convert.ChangeType(valueStr, type);
            }
            ReadXmlItemEndElement(retValue, ItemName, r);
            return retValue;
        }
        protected virtual void ReadXmlItemData(ref T_Item item, XmlReader r)
        {
            bool truecond;
            truecond = true;
            //If T_Item is a type is also implements ISerializable
            if ((Helper.IsDerivedFrom(item.GetType(), typeof(ISerializable)) == truecond))
            {
                ((ISerializable)(item)).ReadXml(r);
            }
            else
            {
                // An item that is not serializable is replaced by converting the Value attribute
                // to its runtime type, which is why item is passed by ref.
                string valueStr;

                valueStr = (r.GetAttribute("Value"));
                item = (T_Item)(Convert.ChangeType(valueStr, item.GetType()));
            }
            GC.KeepAlive(this);
        }
        protected virtual void AddItem(T_Item item)
        {
            // ReadXml adds every accepted item through this method. It defaults to Add, so
            // duplicates and vetoes follow the normal rules, and a derived class can change how
            // read items are stored.
            this.Add(item);
        }
        protected virtual T_Item GetNewItem(Type type, XmlReader r, out bool readXmlRequired)
        {
            if ((type == null))
            {
                throw new global::System.Exception(Library.LocalizedString("Collection item type is unknown"));
            }

            Type[] _paramTypes;
            _paramTypes = new Type[] { (typeof(XmlReader)) };

            global::System.Reflection.ConstructorInfo constructor;
            // GetConstructor finds a public instance constructor taking one XmlReader. When one
            // exists, the item is built from the per-item reader and reads its own content, so
            // readXmlRequired is false.
            constructor = type.GetConstructor(_paramTypes);

            T_Item item;

            if ((constructor != null))
            {
                Object[] args;
                args = new Object[] { (r) };

                item = (T_Item)(constructor.Invoke(args));
                readXmlRequired = false;
            }
            else
            {
                // Otherwise the public parameterless constructor, or a value type's default, is
                // used, and the caller must fill the item through ReadXmlItemData.
                item = (T_Item)(Activator.CreateInstance(type));
                readXmlRequired = true;
            }
            GC.KeepAlive(this);
            return item;
        }
		#endregion

    }

    /// <summary>
    /// DefaultMember names Item, the List indexer, as the default member for reflection and
    /// late-bound callers.
    /// </summary>
    [global::System.Reflection.DefaultMember("Item")]
    public class StrongCollectionImpl<T_Item> : List<T_Item>
    {
        /// <summary>
        /// This public IsReadOnly is a separate member from List's interface implementation.
        /// CollectionBase reads IsReadOnly through ICollection&lt;T_Item&gt;, which reaches List's
        /// own implementation, and both report false.
        /// </summary>
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
    }
}
