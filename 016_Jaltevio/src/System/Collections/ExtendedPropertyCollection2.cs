/*
 * Provides an abstract indexed collection of IExtendedProperty items backed by an internal
 * ExtendedPropertyCollection, with versioned enumeration and eight weakly referenced collection
 * events. Count and the indexer forward straight to PropertyBag. Enumerators snapshot the count
 * and m_generation when created, and they fail once m_dirty is set or the generation moves on;
 * GetEnumerator advances the generation only when the collection is dirty. Each event creates its
 * WeakMulticastDelegate on first subscribe or raise, and raising passes sender and arguments as an
 * object array. Disposal clears the proxy handle before handing off to the base class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.System;

namespace Jaltevio.System.Collections
{
    public abstract class ExtendedPropertyCollection2
        : DeviceControl, ICompositeDeviceControl, ICollectionEvents
    {   
        /// <summary>
        /// While true, MoveNext and GetCurrent on every outstanding enumerator throw; GetEnumerator
        /// clears it after advancing m_generation.
        /// </summary>
        protected bool m_dirty;
        /// <summary>
        /// Version stamp copied into each enumerator; here it only advances in GetEnumerator when
        /// m_dirty was set, so enumerators made before that point stay invalid even after m_dirty
        /// is cleared.
        /// </summary>
        protected int m_generation;

        // events..
        WeakMulticastDelegate m_ItemAdding;
        WeakMulticastDelegate m_ItemAdded;
        WeakMulticastDelegate m_ItemChanging;
        WeakMulticastDelegate m_ItemChanged;
        WeakMulticastDelegate m_ItemRemoving;
        WeakMulticastDelegate m_ItemRemoved;
        WeakMulticastDelegate m_Clearing;
        WeakMulticastDelegate m_Cleared;

        // collection members
        virtual public int Count => PropertyBag.Count;

        // The items of the collection.
        internal readonly ExtendedPropertyCollection PropertyBag = new ExtendedPropertyCollection();

        /// <summary>
        /// No range check here; an out-of-range index is left to PropertyBag.
        /// </summary>
        virtual public IExtendedProperty this[int index]
        {
            get
            {
                return PropertyBag[index];
            }
            set => PropertyBag[index] = value;
        }

        #region IEnumerable
        /// <summary>
        /// Snapshot enumerator: m_count and m_generation are fixed at construction, so items added
        /// later are not seen, and a change signalled through m_dirty or a new generation makes it
        /// throw.
        /// </summary>
        internal class Enumerator : IEnumerator<IExtendedProperty>
        {
            int m_index;
            int m_count;
            int m_generation;
            ExtendedPropertyCollection2 m_collection;

            public Enumerator(ExtendedPropertyCollection2 collection)
            {
                // Starts before the first item, so MoveNext must be called before Current.
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }
            IExtendedProperty IEnumerator<IExtendedProperty>.Current
            {
                get { return GetCurrent(); }
            }
            public virtual object Current
            {
                get { return GetCurrent(); }
            }
            public virtual bool MoveNext()
            {
                // Checked before advancing, so a stale enumerator throws even when it has already
                // run past the end.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    throw new InvalidOperationException();
                // With a snapshot count of 3, the index goes from -1 to 0, 1 and 2, returning true
                // each time, then to 3, returning false; on an empty collection the first call
                // returns false.
                if (++m_index < m_count)
                    return true;
                else
                    return false;
            }
            public virtual void Reset()
            {
                // Only rewinds the index; the snapshot count and generation are kept, so a reset
                // enumerator is still invalid after a modification.
                m_index = -1;
            }

            IExtendedProperty GetCurrent()
            {
                int index = m_index;

                // If the collection hasn't been modified, then it is better to check
                // before using the index (which is better than letting the backend fail).
                if (index >= 0 && index < m_count && m_collection.m_dirty == false && m_collection.m_generation == m_generation)
                {
                    IExtendedProperty p = m_collection[index];
                    // Keeps the enumerator reachable until the item has been fetched from the
                    // collection.
                    GC.KeepAlive(this);
                    return p;
                }
                else
                    throw new InvalidOperationException();
            }

            /// <summary>
            /// Empty, so Dispose only suppresses finalization unless a derived enumerator overrides
            /// this.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            }
            public void Dispose()
            {
                Dispose(true /*disposing*/);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }
        #endregion
        
        /// <summary>
        /// Clearing m_dirty here means only modifications after this call invalidate the returned
        /// enumerator, and m_generation keeps any older enumerator created before the modification invalid.
        /// </summary>
        public virtual IEnumerator<IExtendedProperty> GetEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return (new Enumerator(this));
        }
        /// <summary>
        /// Same versioning as GetEnumerator, used by the non-generic IEnumerable path below.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return (new Enumerator(this));
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return (this.GetUntypedEnumerator());
        }
        #region Events

        /// <summary>
        /// Creates the ItemAdding list on first use; the same pattern repeats for each event below.
        /// </summary>
        WeakMulticastDelegate GetItemAdding()
        {
            if (null == m_ItemAdding) m_ItemAdding = new WeakMulticastDelegate();
            return (m_ItemAdding);
        }
        virtual public event CollectionEventHandler ItemAdding
        {
            add { GetItemAdding().Add(value); GC.KeepAlive(this); }
            remove { GetItemAdding().Remove(value); GC.KeepAlive(this); }
        }
        /// <summary>
        /// Handlers receive sender and e packed in a two-element object array; raising with no
        /// subscribers still creates the delegate list.
        /// </summary>
        virtual public void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            GetItemAdding().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }


        WeakMulticastDelegate GetItemAdded()
        {
            if (null == m_ItemAdded) m_ItemAdded = new WeakMulticastDelegate();
            return (m_ItemAdded);
        }
        virtual public event CollectionEventHandler ItemAdded
        {
            add { GetItemAdded().Add(value); GC.KeepAlive(this); }
            remove { GetItemAdded().Remove(value); GC.KeepAlive(this); }
        }
        virtual public void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }


        WeakMulticastDelegate GetItemChanging()
        {
            if (null == m_ItemChanging) m_ItemChanging = new WeakMulticastDelegate();
            return (m_ItemChanging);
        }
        virtual public event CollectionEventHandler ItemChanging
        {
            add { GetItemChanging().Add(value); GC.KeepAlive(this); }
            remove { GetItemChanging().Remove(value); GC.KeepAlive(this); }
        }
        virtual public void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }


        WeakMulticastDelegate GetItemChanged()
        {
            if (null == m_ItemChanged) m_ItemChanged = new WeakMulticastDelegate();
            return (m_ItemChanged);
        }
        virtual public event CollectionEventHandler ItemChanged
        {
            add { GetItemChanged().Add(value); GC.KeepAlive(this); }
            remove { GetItemChanged().Remove(value); GC.KeepAlive(this); }
        }
        virtual public void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }


        WeakMulticastDelegate GetItemRemoving()
        {
            if (null == m_ItemRemoving) m_ItemRemoving = new WeakMulticastDelegate();
            return (m_ItemRemoving);
        }
        virtual public event CollectionEventHandler ItemRemoving
        {
            add { GetItemRemoving().Add(value); GC.KeepAlive(this); }
            remove { GetItemRemoving().Remove(value); GC.KeepAlive(this); }
        }
        virtual public void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }


        WeakMulticastDelegate GetItemRemoved()
        {
            if (null == m_ItemRemoved) m_ItemRemoved = new WeakMulticastDelegate();
            return (m_ItemRemoved);
        }
        virtual public event CollectionEventHandler ItemRemoved
        {
            add { GetItemRemoved().Add(value); GC.KeepAlive(this); }
            remove { GetItemRemoved().Remove(value); GC.KeepAlive(this); }
        }
        virtual public void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }


        WeakMulticastDelegate GetClearing()
        {
            if (null == m_Clearing) m_Clearing = new WeakMulticastDelegate();
            return (m_Clearing);
        }
        virtual public event CollectionEventHandler Clearing
        {
            add { GetClearing().Add(value); GC.KeepAlive(this); }
            remove { GetClearing().Remove(value); GC.KeepAlive(this); }
        }
        virtual public void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        
        WeakMulticastDelegate GetCleared()
        {
            if (null == m_Cleared) m_Cleared = new WeakMulticastDelegate();
            return (m_Cleared);
        }
        virtual public event CollectionEventHandler Cleared
        {
            add { GetCleared().Add(value); GC.KeepAlive(this); }
            remove { GetCleared().Remove(value); GC.KeepAlive(this); }
        }
        virtual public void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        #endregion

        /// <summary>
        /// Nulls the ProxyHandle handle; it is called only from Dispose(true), never during
        /// finalization.
        /// </summary>
        private unsafe void UpdateCPtrHandle()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally makes base disposal run even if clearing the handle throws; when
                // disposing is false the handle is left untouched and only the base runs.
                try
                {
                    UpdateCPtrHandle();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
