/*
 * Wraps a native collection of IPalette objects. The constructor allocates a native record linking
 * this wrapper to the unmanaged object and stores it in the proxy handle, which the event
 * accessors and GetProxy read back as a raw pointer. Each of the eight collection events keeps its
 * handlers in a lazily created WeakMulticastDelegate. The native side is subscribed when that list
 * stops testing false and unsubscribed when it tests false again. Enumerators snapshot Count and
 * m_generation, and they throw once the collection is dirty or the generation moves on. Disposing
 * clears the proxy handle.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::Jaltevio.System;
using global::Jaltevio.Interop.Template;

namespace Jaltevio.Drawing
{
    /// <summary>Encapsulates a strongly typed collection of <see cref="IPalette"/> objects.</summary>
    public partial class PaletteCollection : IPaletteCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.Interop.IProxyContainer, IDisposable
    {
        /// <summary>
        /// Created lazily by ProxyHandle. The constructor always reads ProxyHandle, so the event
        /// accessors, which read m_proxy directly, can rely on it being set once construction has
        /// finished.
        /// </summary>
        private TemplateProxyHandle m_proxy;

        static PaletteCollection()
        {
            // Runs before the type is first used, so the library is initialized before any
            // instance builds its native record.
            Library.Initialize();
        }

        internal unsafe PaletteCollection(Jaltevio.System.Template.NativeStub65* unmanagedObject)
        {
            m_dirty = false;
            // Raw 160-byte block from the native allocator that backs the native record. If record
            // creation fails, it has to be freed with the same size.
            NativeTemplateRecord10* memory = (NativeTemplateRecord10*)Module1.@new(160ul);
            bool constructed = false;
            NativeTemplateRecord10* record;
            try {
                // A null allocation is not treated as an error: the record stays null and the
                // handle is set to null.
                if (memory != null) {
                    // Hands the native record both this wrapper and the unmanaged object it wraps.
                    record = Module1.CreateTemplateRecord(memory, this, unmanagedObject, 1);
                } else {
                    record = null;
                }
                // Reached only if CreateTemplateRecord returned. If it throws, the finally block
                // releases the 160-byte block before the exception leaves the constructor.
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete((void*)memory, 160ul);
                }
            }
            // Reading ProxyHandle here creates m_proxy, which every later event accessor depends
            // on.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)record;
            // Keeps the wrapper reachable until the handle holds the record that was given this
            // reference.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies Count items by index into a, starting at index. With Count 3 and index 2 it fills
        /// a[2], a[3] and a[4], and an empty collection writes nothing. Only the array access
        /// checks the room, so an array that is too short throws part way, after the earlier
        /// elements are already written.
        /// </summary>
        public virtual void CopyTo(IPalette[] a, int index) {
            int count = Count;
            int i = 0;
            if (i < count) {
                int na = index;
                do {
                    a[na + i] = this[i];
                    i = i + 1;
                } while (i < count);
            }
            }

        /// <summary>
        /// Returns the raw native record pointer held by the proxy handle. KeepAlive holds the
        /// wrapper until the pointer has been read.
        /// </summary>
        internal unsafe NativeTemplateRecord10* GetProxy()
        {
            NativeTemplateRecord10* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }
        
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            // Creates the TemplateProxyHandle on first read and returns that same instance after
            // that.
            get {
                if (m_proxy == null) {
                    m_proxy = new TemplateProxyHandle();
                }return m_proxy;
            }}
        
        public virtual bool IsReadOnly {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                // The collection always reports itself as writable.
                return false;
            }}
        
        /// <summary>Releases all resources from the collection being disposed.</summary>
        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)]
        bool disposing)
        {
            // Only the explicit Dispose path clears the handle; a call with disposing false does
            // nothing.
            if (disposing) {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>Releases all resources used by the <see cref="PaletteCollection"/></summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Asks the runtime not to call any finalizer for this object, since the handle has
            // already been cleared.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// While this is true, MoveNext and Current throw on every existing enumerator. The next
        /// call to GetEnumerator or GetUntypedEnumerator clears it and advances m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Compared with each enumerator's snapshot. Example: enumerator A takes generation 0, then
        /// m_dirty becomes true, then GetEnumerator makes B. The generation goes to 1 and the flag
        /// clears, so B works while A still throws because 0 differs from 1.
        /// </summary>
        private int m_generation;
        /// <summary>Returns an enumerator that can iterate through the collection.</summary>
        public virtual IEnumerator<IPalette> GetEnumerator()
        {
            // Starting a new enumeration clears the modified flag, and a change before it moves
            // m_generation on, so older enumerators stay invalid.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            // The new enumerator snapshots the generation after the bump, so it starts out valid.
            return new PaletteCollection.Enumerator(this);
        }
        
        /// <summary>Returns an enumerator that can iterate through the collection.</summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Same step as GetEnumerator, so typed and untyped enumerators follow one validity
            // rule.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new PaletteCollection.Enumerator(this);
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic interface call goes through the untyped path, which also advances
            // the generation when the collection is dirty.
            return this.GetUntypedEnumerator();
        }
        
        /// <summary>
        /// Handlers for ItemAdding. GetItemAdding creates this list on first use, and every
        /// accessor and the raise method go through GetItemAdding rather than reading the field.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null) {
                m_ItemAdding = new WeakMulticastDelegate();
            }return m_ItemAdding;
        }
        
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            add {
                {
                    // The handler list is tested as a bool before adding. When it tests false,
                    // this Add also makes the native subscription.
                    bool adding = !GetItemAdding();
                    GetItemAdding().Add(value);
                    if (adding) {
                        // Reads m_proxy directly, relying on the constructor having created it.
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        // Subscribes once each time the list goes from testing false to true, so
                        // later handlers only join the managed list.
                        Module1.SubscribeItemAdding(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                // remove is always true, so the test below requires that the list tested true
                // before this Remove.
                bool remove = true;
                {
                    bool reset = GetItemAdding();
                    GetItemAdding().Remove(value);
                    // Unsubscribes only when this Remove turned the list from true to false. With
                    // two handlers, removing one leaves it true and keeps the native subscription.
                    // Removing from a list that already tested false does nothing natively.
                    if (remove == reset && !GetItemAdding()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemAdding(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the ItemAdding event.</summary>
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Sender and e are packed into an argument array for Invoke on the handler list.
            object[] args = new object[]{sender, e};
            GetItemAdding().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Handlers for ItemAdded; same lazy creation and subscribe/unsubscribe rule as ItemAdding,
        /// using the ItemAdded native calls.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null) {
                m_ItemAdded = new WeakMulticastDelegate();
            }return m_ItemAdded;
        }
        
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            add {
                {
                    // Tested before Add; the native subscription is made only when this test found
                    // the list false.
                    bool adding = !GetItemAdded();
                    GetItemAdded().Add(value);
                    if (adding) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.SubscribeItemAdded(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                bool remove = true;
                {
                    bool reset = GetItemAdded();
                    GetItemAdded().Remove(value);
                    // Unsubscribes only when this Remove changed the list from true to false.
                    if (remove == reset && !GetItemAdded()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemAdded(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the ItemAdded event.</summary>
        [SpecialName]
        public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[]{sender, e};
            GetItemAdded().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Handlers for ItemChanging; same lazy creation and subscribe/unsubscribe rule as
        /// ItemAdding, using the ItemChanging native calls.
        /// </summary>
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null) {
                m_ItemChanging = new WeakMulticastDelegate();
            }return m_ItemChanging;
        }
        
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            add {
                {
                    bool adding = !GetItemChanging();
                    GetItemChanging().Add(value);
                    if (adding) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.SubscribeItemChanging(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                bool remove = true;
                {
                    bool reset = GetItemChanging();
                    GetItemChanging().Remove(value);
                    // Unsubscribes only when this Remove changed the list from true to false.
                    if (remove == reset && !GetItemChanging()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemChanging(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the ItemChanging event.</summary>
        [SpecialName]
        public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[]{sender, e};
            GetItemChanging().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Handlers for ItemChanged; same lazy creation and subscribe/unsubscribe rule as
        /// ItemAdding, using the ItemChanged native calls.
        /// </summary>
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null) {
                m_ItemChanged = new WeakMulticastDelegate();
            }return m_ItemChanged;
        }
        
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            add {
                {
                    bool adding = !GetItemChanged();
                    GetItemChanged().Add(value);
                    if (adding) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.SubscribeItemChanged(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                bool remove = true;
                {
                    bool reset = GetItemChanged();
                    GetItemChanged().Remove(value);
                    if (remove == reset && !GetItemChanged()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemChanged(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the ItemChanged event.</summary>
        [SpecialName]
        public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[]{sender, e};
            GetItemChanged().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Handlers for ItemRemoving; same lazy creation and subscribe/unsubscribe rule as
        /// ItemAdding, using the ItemRemoving native calls.
        /// </summary>
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null) {
                m_ItemRemoving = new WeakMulticastDelegate();
            }return m_ItemRemoving;
        }
        
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            add {
                {
                    bool adding = !GetItemRemoving();
                    GetItemRemoving().Add(value);
                    if (adding) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.SubscribeItemRemoving(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                bool remove = true;
                {
                    bool reset = GetItemRemoving();
                    GetItemRemoving().Remove(value);
                    if (remove == reset && !GetItemRemoving()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemRemoving(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the ItemRemoving event.</summary>
        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[]{sender, e};
            GetItemRemoving().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Handlers for ItemRemoved; same lazy creation and subscribe/unsubscribe rule as
        /// ItemAdding, using the ItemRemoved native calls.
        /// </summary>
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null) {
                m_ItemRemoved = new WeakMulticastDelegate();
            }return m_ItemRemoved;
        }
        
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            add {
                {
                    bool adding = !GetItemRemoved();
                    GetItemRemoved().Add(value);
                    if (adding) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.SubscribeItemRemoved(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                bool remove = true;
                {
                    bool reset = GetItemRemoved();
                    GetItemRemoved().Remove(value);
                    if (remove == reset && !GetItemRemoved()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemRemoved(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the ItemRemoved event.</summary>
        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[]{sender, e};
            GetItemRemoved().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Handlers for Clearing; same lazy creation and subscribe/unsubscribe rule as ItemAdding,
        /// using the Clearing native calls.
        /// </summary>
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null) {
                m_Clearing = new WeakMulticastDelegate();
            }return m_Clearing;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            add {
                {
                    bool adding = !GetClearing();
                    GetClearing().Add(value);
                    if (adding) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.SubscribeClearing(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                bool remove = true;
                {
                    bool reset = GetClearing();
                    GetClearing().Remove(value);
                    if (remove == reset && !GetClearing()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeClearing(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the Clearing event.</summary>
        [SpecialName]
        public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[]{sender, e};
            GetClearing().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Handlers for Cleared; same lazy creation and subscribe/unsubscribe rule as ItemAdding,
        /// using the Cleared native calls.
        /// </summary>
        private WeakMulticastDelegate m_Cleared;
        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null) {
                m_Cleared = new WeakMulticastDelegate();
            }return m_Cleared;
        }
        
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            add {
                {
                    bool adding = !GetCleared();
                    GetCleared().Add(value);
                    if (adding) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.SubscribeCleared(proxy);
                    }GC.KeepAlive(this);
                };
            }
            remove {
                bool remove = true;
                {
                    bool reset = GetCleared();
                    GetCleared().Remove(value);
                    if (remove == reset && !GetCleared()) {
                        NativeTemplateRecord10* proxy = m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeCleared(proxy);
                    }GC.KeepAlive(this);
                };
            }
        }
        
        /// <summary>Raises the Cleared event.</summary>
        [SpecialName]
        public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Creating the list here on a raise with no subscribers does not subscribe natively;
            // only the event's add accessor does that.
            object[] args = new object[]{sender, e};
            GetCleared().Invoke(args);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Walks the collection by index against snapshots of Count and m_generation taken at
        /// construction. Each item is fetched through the collection's indexer when Current is
        /// read, not copied up front.
        /// </summary>
        internal class Enumerator : IEnumerator<IPalette>
        {
            int m_index;
            int m_count;
            int m_generation;
            PaletteCollection m_collection;
            public Enumerator(PaletteCollection collection)
            {
                // -1 places the enumerator before the first item, so Current throws until MoveNext
                // has run once.
                m_index = -1;
                // Count is read once, so items added or removed later do not change how far this
                // enumerator goes.
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }
            
            /// <summary>
            /// The enumerator holds nothing to release, so disposing has no effect on its state.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
            bool disposing)
            {
            }
            
            /// <summary>Releases all resources used by the enumerator.</summary>
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
            
            IPalette IEnumerator<IPalette>.Current {
                get {
                    return this.GetCurrent();
                }}
            
            public virtual object Current {
                get {
                    return this.GetCurrent();
                }}
            
            public virtual void Reset()
            {
                // Only the position is reset. The count and generation snapshots stay as they are,
                // so an enumerator that was invalid before Reset stays invalid.
                m_index = -1;
            }
            
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Checked before advancing, so an invalid enumerator's position does not move.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation) {
                    throw new InvalidOperationException();
                }
                int next = m_index + 1;
                m_index = next;
                // The index keeps growing past the end, so every further call still returns false.
                // With m_count 2, the calls return true, true, false, false.
                return next < m_count;
            }

            IPalette GetCurrent()
            {
                // dirty is always true here, so the test below means the collection is not dirty.
                bool dirty = true;
                int index = m_index;
                // Before the first MoveNext (index -1) or after the last item (index equal to
                // m_count), this falls through to the exception.
                if (index >= 0 && index < m_count) {
                    PaletteCollection collection = m_collection;
                    if (collection.m_dirty != dirty && collection.m_generation == m_generation) {
                        // Fetches the item live from the collection at the current index.
                        IPalette current = collection[index];
                        GC.KeepAlive(this);
                        return current;
                    }
                }throw new InvalidOperationException();
            }
        }
    }
}
