/*
 * Adds collection behaviour to ExtendedProperty: enumeration guarded by a generation counter, the
 * eight before-and-after item and clear events declared here, and disposal of the proxy handle.
 * GetEnumerator and GetUntypedEnumerator fold a pending dirty flag into m_generation. Each
 * Enumerator snapshots the generation and Count, so MoveNext and Current throw
 * InvalidOperationException once the collection is marked dirty or the generation has moved on.
 * Each event keeps its handlers in a WeakMulticastDelegate created on first subscription, and the
 * matching raise_ method forwards to it. ExtendedPropertyCollectionBase only adds a public
 * constructor and the default-member attribute.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using System.Collections;
using Jaltevio.Interop;

namespace Jaltevio.System.Collections
{
    public abstract partial class ExtendedPropertyCollection3 : ExtendedProperty, ICompositeExtendedProperty, ICollectionEvents
    {
        /// <summary>
        /// Set when the contents have changed since the last enumerator was handed out. Each
        /// GetEnumerator call turns a true flag into one generation step and resets it. While the
        /// flag is true, every live Enumerator refuses to move or read.
        /// </summary>
        protected bool m_dirty;
        /// <summary>
        /// Version number that live enumerators compare against their snapshot. It only grows, by
        /// one for each GetEnumerator call that finds m_dirty set. For example, at generation 3
        /// with m_dirty true, the next GetEnumerator call makes it 4, and any enumerator created at
        /// 3 then throws.
        /// </summary>
        protected int m_generation;

        protected ExtendedPropertyCollection3()
        {
            // Starts clean, so the first GetEnumerator call leaves the generation at its default
            // of zero.
            m_dirty = false;
        }

        /// <summary>
        /// Enumerates the extended properties.
        /// </summary>
        public virtual IEnumerator<IExtendedProperty> GetEnumerator()
        {
            // Consuming the dirty flag here is what invalidates earlier enumerators. The increment
            // leaves their snapshot stale even after m_dirty goes back to false, while the new
            // enumerator snapshots the fresh value.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }
        /// <summary>
        /// Enumerates the extended properties.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Does the same generation bookkeeping as the generic GetEnumerator, so either entry
            // point invalidates older enumerators from both.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic IEnumerable path goes through the virtual GetUntypedEnumerator, so
            // an override there also covers untyped foreach.
            return GetUntypedEnumerator();
        }

        /// <summary>
        /// Enumerates the items in a collection extended property.
        /// </summary>
        internal class Enumerator : IEnumerator<IExtendedProperty>
        {
            /// <summary>
            /// The value -1 means the enumerator sits before the first item; MoveNext
            /// pre-increments it.
            /// </summary>
            private int m_index;
            /// <summary>
            /// Count captured at creation; MoveNext and GetCurrent bound the index by this snapshot
            /// rather than rereading Count.
            /// </summary>
            private int m_count;
            /// <summary>
            /// Collection generation at creation time; any later difference marks this enumerator
            /// as stale.
            /// </summary>
            private int m_generation;
            private ExtendedPropertyCollection3 m_collection;

            public Enumerator(ExtendedPropertyCollection3 collection)
            {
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
                // The check runs before advancing, so a stale enumerator fails at once. With
                // m_count 2, successive calls return true, true, then false, and they keep
                // returning false because the index keeps growing past the count.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation) { throw new InvalidOperationException(); }
                return ++m_index < m_count;
            }

            public virtual void Reset()
            {
                // Only rewinds the index. The count and generation snapshots are kept, so a reset
                // enumerator over a changed collection still throws.
                m_index = -1;
            }

            private IExtendedProperty GetCurrent()
            {
                // Copied into a local so the range check and the indexer use the same value.
                var index = m_index;
                // Reading before the first MoveNext (index -1) or after MoveNext returned false
                // (index equal to the count) falls through to the exception. So does any read once
                // the collection is dirty or its generation has changed.
                if (index >= 0 && index < m_count)
                {
                    var c = m_collection;
                    if (!c.m_dirty && c.m_generation == m_generation)
                    {
                        // Fetches through the collection's indexer, so the result is whatever that
                        // indexer returns at this moment.
                        var result = c[index];
                        GC.KeepAlive(this);
                        return result;
                    }
                }

                throw new InvalidOperationException();
            }

            /// <summary>
            /// Has nothing to release; the public Dispose only calls it and suppresses
            /// finalization.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            // Destructor
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Stays null until the first handler is added, so raising ItemAdding with no listeners
        /// does no work.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        /// <summary>
        /// Occurs before a new collection item is inserted.
        /// </summary>
        public virtual event CollectionEventHandler ItemAdding
        {
            add
            {
                // Creates the list on first subscription; later adds reuse the same list.
                if (m_ItemAdding == null)
                {
                    m_ItemAdding = new WeakMulticastDelegate();
                }

                m_ItemAdding.Add(value);
                // GC.KeepAlive keeps this instance reachable, and so not finalized, until the
                // accessor has finished. The same pattern follows the calls throughout this class.
                GC.KeepAlive(this);
            }
            remove
            {
                // Removing a handler from an event that never had one is a no-op rather than an
                // error.
                if (m_ItemAdding != null)
                {
                    m_ItemAdding.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the ItemAdding event
        /// </summary>
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // Does nothing when no handler was ever added; the sender and arguments pass through
            // unchanged.
            m_ItemAdding?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemAdded;
        /// <summary>
        /// Occurs after a new collection item is inserted.
        /// </summary>
        public virtual event CollectionEventHandler ItemAdded
        {
            add
            {
                if (m_ItemAdded == null)
                {
                    m_ItemAdded = new WeakMulticastDelegate();
                }

                m_ItemAdded.Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                if (m_ItemAdded != null)
                {
                    m_ItemAdded.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the ItemAdded event
        /// </summary>
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            m_ItemAdded?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Uses the same lazily created handler list as ItemAdding.
        /// </summary>
        private WeakMulticastDelegate m_ItemChanging;
        /// <summary>
        /// Occurs before a collection item is overwritten.
        /// </summary>
        public virtual event CollectionEventHandler ItemChanging
        {
            add
            {
                if (m_ItemChanging == null)
                {
                    m_ItemChanging = new WeakMulticastDelegate();
                }

                m_ItemChanging.Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                if (m_ItemChanging != null)
                {
                    m_ItemChanging.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the ItemChanging event
        /// </summary>
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            m_ItemChanging?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemChanged;
        /// <summary>
        /// Occurs after a collection item is overwritten.
        /// </summary>
        public virtual event CollectionEventHandler ItemChanged
        {
            add
            {
                if (m_ItemChanged == null)
                {
                    m_ItemChanged = new WeakMulticastDelegate();
                }

                m_ItemChanged.Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                if (m_ItemChanged != null)
                {
                    m_ItemChanged.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the ItemChanged event
        /// </summary>
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            m_ItemChanged?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Uses the same lazy handler list; a remove before any add leaves the field null.
        /// </summary>
        private WeakMulticastDelegate m_ItemRemoving;
        /// <summary>
        /// Occurs before a collection item is removed.
        /// </summary>
        public virtual event CollectionEventHandler ItemRemoving
        {
            add
            {
                if (m_ItemRemoving == null)
                {
                    m_ItemRemoving = new WeakMulticastDelegate();
                }

                m_ItemRemoving.Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                if (m_ItemRemoving != null)
                {
                    m_ItemRemoving.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the ItemRemoving event
        /// </summary>
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            m_ItemRemoving?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemRemoved;
        /// <summary>
        /// Occurs after a collection item is removed.
        /// </summary>
        public virtual event CollectionEventHandler ItemRemoved
        {
            add
            {
                if (m_ItemRemoved == null)
                {
                    m_ItemRemoved = new WeakMulticastDelegate();
                }

                m_ItemRemoved.Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                if (m_ItemRemoved != null)
                {
                    m_ItemRemoved.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the ItemRemoved event
        /// </summary>
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            m_ItemRemoved?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// This class builds no event arguments itself; Clearing handlers receive whatever the
        /// caller of raise_Clearing passes.
        /// </summary>
        private WeakMulticastDelegate m_Clearing;
        /// <summary>
        /// Occurs before the collection is cleared.
        /// </summary>
        public virtual event CollectionEventHandler Clearing
        {
            add
            {
                if (m_Clearing == null)
                {
                    m_Clearing = new WeakMulticastDelegate();
                }

                m_Clearing.Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                if (m_Clearing != null)
                {
                    m_Clearing.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the Clearing event
        /// </summary>
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            m_Clearing?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_Cleared;
        /// <summary>
        /// Occurs after the collection is cleared.
        /// </summary>
        public virtual event CollectionEventHandler Cleared
        {
            add
            {
                if (m_Cleared == null)
                {
                    m_Cleared = new WeakMulticastDelegate();
                }

                m_Cleared.Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                if (m_Cleared != null)
                {
                    m_Cleared.Remove(value);
                }

                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the Cleared event
        /// </summary>
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            m_Cleared?.Invoke(sender, e);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Drops the proxy pointer by setting the handle's Handle to null. ProxyHandle creates the
        /// handle first if it never existed, so no null check is needed.
        /// </summary>
        private unsafe void Dispose_()
        {
            // Destroy the C++ object, if any:
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        // Destructor
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On explicit disposal, the finally guarantees that base.Dispose(true) runs even if
            // clearing the handle throws. That base call then runs ExtendedProperty's own
            // Dispose_, which clears the same handle a second time. The false path leaves the
            // handle alone, and the base does nothing for false.
            if (disposing)
            {
                try
                {
                    Dispose_();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// Names Item as the default member, which is the indexer the Enumerator reads through.
    /// </summary>
    [DefaultMember("Item")]
    public abstract class ExtendedPropertyCollectionBase : ExtendedPropertyCollection3
    {
        // Default constructor
        public ExtendedPropertyCollectionBase() : base()
        {
        }
    }
}
