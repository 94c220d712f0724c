/*
 * Presents a native collection as a managed IImage collection with change events and a versioned
 * enumerator. Construction allocates a native block, has Module1 build the collection proxy around
 * this object and the native pointer, and keeps the result in a lazily created
 * ImageCollectionProxyHandle. Each of the eight collection events keeps its subscribers in a
 * lazily created WeakMulticastDelegate and switches the matching native event on or off through
 * Module1 when that list's state changes. The raise_ methods forward sender and arguments to the
 * list. Enumerators snapshot Count and m_generation and refuse to read once the dirty flag or
 * generation moves.
 */
namespace Jaltevio.Images
{
    using Jaltevio;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using Jaltevio.Interop.Template;
    using Jaltevio_.System.Template;

    public unsafe partial class ImageCollection : IImageCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Created on the first ProxyHandle read, which the constructor performs. The event
        /// accessors and GetProxy dereference it directly.
        /// </summary>
        private ImageCollectionProxyHandle m_proxy;
        /// <summary>
        /// While set, every live enumerator throws from MoveNext and Current. GetEnumerator turns a
        /// set flag into a generation step and then clears it.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Copied into each enumerator when it is created; a later mismatch makes that enumerator
        /// throw.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// Subscriber lists for the eight events, each created on first use by its Get method
        /// rather than in the constructor.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate m_Cleared;

        /// <summary>
        /// The runtime runs this before the first instance is built or any static member is used,
        /// so Library.Initialize has run before ConstructImageCollectionProxy is ever called.
        /// </summary>
        static ImageCollection()
        {
            // Static class constructor
            // Initialize native library
            Library.Initialize();
        }

        internal ImageCollection(NativeCell09* unmanagedObject)
        {
            m_dirty = default(bool);
            // The collection proxy uses a larger block than the event-argument wrappers, and the
            // same size must be passed to delete below.
            NativeTemplateRecord31* proxy = (NativeTemplateRecord31*)Module1.@new(0xa0UL);
            bool success = false;
            NativeTemplateRecord31* returnValue;
            try
            {
                if (proxy == null)
                {
                    returnValue = (NativeTemplateRecord31*)0;
                }
                else
                {
                    // Runs only when allocation succeeded; a null allocation leaves a null pointer
                    // in the handle without raising an exception.
                    returnValue = Module1.ConstructImageCollectionProxy(proxy, this, unmanagedObject, 1);
                }
                // Reached only if the construct call returned, so finally frees the block only
                // when that call threw, and the exception then leaves the constructor with the
                // handle unset.
                success = true;
            }
            finally
            {
                if (!success)
                {
                    Module1.delete(proxy, 0xa0UL);
                }
            }
            // This first ProxyHandle read also creates m_proxy, which the event accessors and
            // GetProxy dereference later.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)returnValue;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies all items into array, starting at slot index. For example, index 2 with Count 3
        /// writes items 0, 1 and 2 to array[2..4], and the array must have at least index+Count
        /// slots.
        /// </summary>
        public virtual void CopyTo(Jaltevio.Images.IImage[] array,int index)
        {
            // Count is read once, and the loop writes to j + i, so j stays at index and only i
            // advances. With Count 0 nothing is touched, so even a null array passes. Otherwise a
            // null array, a too-short array or a negative index throws from the runtime on the
            // first bad write.
            int count = this.Count;
            int i = 0;
            for (int j = index; i < count; ++i) array[j + i] = this[i];
        }

        public virtual bool IsReadOnly
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public virtual global::System.Collections.Generic.IEnumerator<Jaltevio.Images.IImage> GetEnumerator()
        {
            // Asking for an enumerator clears the dirty flag. A change before it moves
            // m_generation on, so an enumerator still alive stays invalid.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            // Each call returns a fresh enumerator that snapshots Count and the generation, which
            // may have just been advanced.
            return new Jaltevio.Images.ImageCollection.Enumerator(this);
        }

        /// <summary>
        /// Takes the same dirty-to-generation step as GetEnumerator, so non-generic enumeration
        /// also invalidates older enumerators when the flag was set.
        /// </summary>
        public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Jaltevio.Images.ImageCollection.Enumerator(this);
        }

#region System.Collections.IEnumerable Members
        /// <summary>
        /// Non-generic IEnumerable consumers, such as a foreach over the interface, come through
        /// here to GetUntypedEnumerator.
        /// </summary>
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return GetUntypedEnumerator(); }
#endregion

        /// <summary>
        /// Creates the list on first call. Every accessor and raise_ method goes through here, so
        /// raising an event with no subscribers still allocates an empty list.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding is null) m_ItemAdding = new WeakMulticastDelegate();
            return m_ItemAdding;
        }

        /// <summary>
        /// ItemAdding
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            add
            {
                // The list is read through its bool conversion before Add, and
                // EnableItemAddingEvent is called only when that read gave false. For example, if
                // the first Add leaves the list reading true, a second subscriber sees true and
                // makes no native call. KeepAlive keeps this object reachable while the raw
                // pointer from m_proxy is in use.
                bool hasDelegates;
                hasDelegates = GetItemAdding();
                GetItemAdding().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableItemAddingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                // DisableItemAddingEvent runs only when the read before Remove gave true and the
                // read after gives false. A Remove that doesn't turn the reading from true to
                // false makes no native call.
                bool hasDelegates;
                hasDelegates = GetItemAdding();
                GetItemAdding().Remove(value);
                if (hasDelegates && !GetItemAdding())
                {
                    Module1.DisableItemAddingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_ItemAdding
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Packs sender and e, in that order, into the two-slot array passed to the list's
            // Invoke.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdding().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded is null) m_ItemAdded = new WeakMulticastDelegate();
            return m_ItemAdded;
        }

        /// <summary>
        /// ItemAdded
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            add
            {
                // Gated like ItemAdding: EnableItemAddedEvent fires only when the list read false
                // before Add, and remove calls DisableItemAddedEvent only on a true-to-false
                // change.
                bool hasDelegates;
                hasDelegates = GetItemAdded();
                GetItemAdded().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableItemAddedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hasDelegates;
                hasDelegates = GetItemAdded();
                GetItemAdded().Remove(value);
                if (hasDelegates && !GetItemAdded())
                {
                    Module1.DisableItemAddedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_ItemAdded
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Forwards sender and e to the ItemAdded list in the same array form.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdded().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging is null) m_ItemChanging = new WeakMulticastDelegate();
            return m_ItemChanging;
        }

        /// <summary>
        /// ItemChanging
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            add
            {
                // Same gating for ItemChanging, through EnableItemChangingEvent and
                // DisableItemChangingEvent on the native proxy.
                bool hasDelegates;
                hasDelegates = GetItemChanging();
                GetItemChanging().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableItemChangingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hasDelegates;
                hasDelegates = GetItemChanging();
                GetItemChanging().Remove(value);
                if (hasDelegates && !GetItemChanging())
                {
                    Module1.DisableItemChangingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_ItemChanging
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Invokes the ItemChanging list, creating it first if no handler was ever added.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged is null) m_ItemChanged = new WeakMulticastDelegate();
            return m_ItemChanged;
        }

        /// <summary>
        /// ItemChanged
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            add
            {
                // Same gating for ItemChanged: the native enable call depends on the read before
                // Add, and the disable call on the reads around Remove.
                bool hasDelegates;
                hasDelegates = GetItemChanged();
                GetItemChanged().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableItemChangedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hasDelegates;
                hasDelegates = GetItemChanged();
                GetItemChanged().Remove(value);
                if (hasDelegates && !GetItemChanged())
                {
                    Module1.DisableItemChangedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_ItemChanged
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Forwards to the ItemChanged list.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving is null) m_ItemRemoving = new WeakMulticastDelegate();
            return m_ItemRemoving;
        }

        /// <summary>
        /// ItemRemoving
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            add
            {
                // Same gating for ItemRemoving, through EnableItemRemovingEvent and
                // DisableItemRemovingEvent.
                bool hasDelegates;
                hasDelegates = GetItemRemoving();
                GetItemRemoving().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableItemRemovingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hasDelegates;
                hasDelegates = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (hasDelegates && !GetItemRemoving())
                {
                    Module1.DisableItemRemovingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_ItemRemoving
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Forwards to the ItemRemoving list.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoving().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved is null) m_ItemRemoved = new WeakMulticastDelegate();
            return m_ItemRemoved;
        }

        /// <summary>
        /// ItemRemoved
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            add
            {
                // Same gating for ItemRemoved, through EnableItemRemovedEvent and
                // DisableItemRemovedEvent.
                bool hasDelegates;
                hasDelegates = GetItemRemoved();
                GetItemRemoved().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableItemRemovedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hasDelegates;
                hasDelegates = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (hasDelegates && !GetItemRemoved())
                {
                    Module1.DisableItemRemovedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_ItemRemoved
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Forwards to the ItemRemoved list.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoved().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing is null) m_Clearing = new WeakMulticastDelegate();
            return m_Clearing;
        }

        /// <summary>
        /// Clearing
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            add
            {
                // Same gating for Clearing, through EnableClearingEvent and DisableClearingEvent.
                bool hasDelegates;
                hasDelegates = GetClearing();
                GetClearing().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableClearingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hasDelegates;
                hasDelegates = GetClearing();
                GetClearing().Remove(value);
                if (hasDelegates && !GetClearing())
                {
                    Module1.DisableClearingEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_Clearing
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Forwards to the Clearing list.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetClearing().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared is null) m_Cleared = new WeakMulticastDelegate();
            return m_Cleared;
        }

        /// <summary>
        /// Cleared
        /// </summary>
        public virtual event Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            add
            {
                // Same gating for Cleared, through EnableClearedEvent and DisableClearedEvent.
                bool hasDelegates;
                hasDelegates = GetCleared();
                GetCleared().Add(value);
                if (!hasDelegates)
                {
                    Module1.EnableClearedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hasDelegates;
                hasDelegates = GetCleared();
                GetCleared().Remove(value);
                if (hasDelegates && !GetCleared())
                {
                    Module1.DisableClearedEvent(m_proxy.Proxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// raise_Cleared
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Forwards to the Cleared list.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetCleared().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the typed collection proxy pointer from m_proxy. KeepAlive keeps this object,
        /// and so its handle, reachable until the pointer has been read.
        /// </summary>
        internal NativeTemplateRecord31* GetProxy()
        {
            var proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }

        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Created on first read. Proxy() then casts whatever Handle holds directly to
                // NativeTemplateRecord31*.
                if (m_proxy == null) m_proxy = new ImageCollectionProxyHandle();
                return m_proxy;
            }
        }

        /// <summary>
        /// MinimizeEvents
        /// </summary>
        public virtual bool MinimizeEvents
        {
            // Always reads false and ignores writes, so setting it doesn't change which native
            // events are enabled.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return false;
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set { }
        }

        /// <summary>
        /// Only the disposing path clears the handle. The event subscriber lists and the dirty and
        /// generation fields are left as they are.
        /// </summary>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Walks the collection by index through its indexer, with the count fixed at creation.
        /// Reads and moves fail once the collection's dirty flag or generation no longer match the
        /// snapshot.
        /// </summary>
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<Jaltevio.Images.IImage>
        {
            private int m_index;
            private int m_count;
            private int m_generation;
            private Jaltevio.Images.ImageCollection m_collection;

            public Enumerator(Jaltevio.Images.ImageCollection collection)
            {
                // Starts before the first item, so Current throws until MoveNext has run once.
                m_index = -1;
                // Count is taken once, so later growth or shrinkage isn't seen unless the dirty
                // flag or generation also changes.
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            Jaltevio.Images.IImage global::System.Collections.Generic.IEnumerator<Jaltevio.Images.IImage>.Current { get { return GetCurrent(); } }

            public virtual object Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Throws once the collection is marked dirty, even after a new enumerator is requested.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation) throw new global::System.InvalidOperationException();
                // The index keeps advancing past the end. With m_count 2, successive calls give 0
                // true, 1 true, 2 false, 3 false, and Current throws at 2 and beyond.
                int newindex = m_index = m_index + 1;
                return newindex < m_count;
            }

            /// <summary>
            /// Rewinds without any dirty or generation check, so a stale enumerator can be reset
            /// but still throws on its next MoveNext.
            /// </summary>
            public virtual void Reset()
            {
                m_index = -1;
            }

            private Jaltevio.Images.IImage GetCurrent()
            {
                int newindex = m_index;
                // Rejects -1 (before the first MoveNext) and any index at or past the snapshot
                // count before touching the collection.
                if (newindex >= 0 && newindex < m_count)
                {
                    var collection = m_collection;
                    // Applies the same staleness test as MoveNext; failing it falls through to the
                    // exception below.
                    if (collection.m_dirty != true && collection.m_generation == m_generation)
                    {
                        var result = collection[newindex];
                        global::System.GC.KeepAlive(this);
                        return result;
                    }
                }
                throw new global::System.InvalidOperationException();
            }

            /// <summary>
            /// Holds no resources, so Dispose does nothing beyond suppressing finalization.
            /// </summary>
            protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                global::System.GC.SuppressFinalize(this);
                global::System.GC.KeepAlive(this);
            }
        }
    }
}
namespace Jaltevio.Interop.Template
{
    internal class ImageCollectionProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// Casts the stored Handle directly to the collection's native record type.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord31* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord31*)Handle; }
        public ImageCollectionProxyHandle()
        {
        }
    }
}
namespace Jaltevio.Images
{
    /// <summary>
    /// Empty conversion-registration class for the collection interface.
    /// </summary>
    internal class IImageCollectionRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IImageCollectionRegistration()
        {
        }
    }
}
