/*
 * Presents a collection of ITerminationCondition items whose storage sits behind a native object
 * reached through m_proxy, and relays eight collection events to managed handlers. Each event
 * keeps its handlers in a lazily created WeakMulticastDelegate. The matching native Attach call
 * runs when the first handler arrives, and Detach runs when the last one leaves; the raise_
 * methods pass a call on to the stored handlers. Enumeration is guarded by a dirty flag and a
 * generation counter. GetEnumerator folds a pending dirty flag into a new generation, and each
 * Enumerator snapshots that generation and Count, throwing InvalidOperationException once they
 * drift. Every native call is followed by GC.KeepAlive on this object.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    using global::System;
    using Jaltevio.System.Collections;
    using Jaltevio.System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.InteropServices;
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;

    public partial class TerminationConditionCollection : ITerminationConditionCollection, Jaltevio.System.Collections.ICollectionEvents, IProxyContainer, IDisposable
    {
        /// <summary>
        /// Its Handle pointer is cast to CollectionNativeProxy*; ProxyHandle creates it on first
        /// read, but GetProxy and the event accessors dereference it with no null check, so it must
        /// exist before they run.
        /// </summary>
        private CollectionProxy m_proxy;
        /// <summary>
        /// While true, any live Enumerator throws on its next MoveNext or Current; the next
        /// GetEnumerator or GetUntypedEnumerator clears it after moving to a new generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Bumped when an enumerator is requested while m_dirty is set; each Enumerator compares it
        /// with the value it copied at creation.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// One handler list per event, built by its GetX helper on first use, so each stays null
        /// until an accessor or raise_ method touches it.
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
        /// Runs before the first instance is created or any static member is used, so
        /// Library.Initialize has run before any instance can reach native code.
        /// </summary>
        static TerminationConditionCollection()
        {
            Jaltevio.Library.Initialize();
        }

        /// <summary>
        /// Copies this[index] through this[Count - 1] into a, starting at a[0]; e.g. Count 5 and
        /// index 2 write this[2], this[3], this[4] into a[0], a[1], a[2]. When index is at or past
        /// Count nothing is written, even if a is null; otherwise a must hold at least Count -
        /// index slots, or the array store throws IndexOutOfRangeException.
        /// </summary>
        public virtual void CopyTo(ITerminationCondition[] a, int index)
        {
            int count = this.Count;
            int offset = 0;
            if (index >= count)
            {
                return;
            }
            // offset holds minus the starting index, so index + offset counts from zero as index
            // advances.
            offset -= index;
            // A do-while suffices because the early return already guarantees index < count on the
            // first pass.
            do
            {
                int slot = index + offset;
                a[slot] = this[index];
                index++;
            }
            while (index < count);
        }

        /// <summary>
        /// Always false, so callers may treat the collection as mutable; MarshalAs U1 makes the
        /// bool cross to native code as a single byte.
        /// </summary>
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// If a change was flagged, moves to a new generation before clearing the flag, which
        /// invalidates every enumerator handed out earlier while the new one stays valid. Example:
        /// enumerator A is taken at generation 3, then m_dirty is set; this call raises the
        /// generation to 4, so A throws on its next MoveNext, while the returned enumerator,
        /// holding 4, runs. With the flag clear, the generation is unchanged and older enumerators
        /// stay usable.
        /// </summary>
        public virtual IEnumerator<ITerminationCondition> GetEnumerator()
        {
            if (this.m_dirty)
            {
                this.m_generation++;
            }
            this.m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Same generation bookkeeping as the typed GetEnumerator, returned as a non-generic
        /// IEnumerator; both methods share one counter and one Enumerator type.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            if (this.m_dirty)
            {
                this.m_generation++;
            }
            this.m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// The explicit non-generic IEnumerable implementation routes through GetUntypedEnumerator,
        /// so foreach over an IEnumerable reference gets the same generation check.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => 
            this.GetUntypedEnumerator();

        /// <summary>
        /// Returns the same list instance on every call after the first; the accessors call this
        /// several times in a row and rely on getting one shared object.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (this.m_ItemAdding is null)
            {
                this.m_ItemAdding = new WeakMulticastDelegate();
            }
            return this.m_ItemAdding;
        }

        /// <summary>
        /// Managed handlers live in the weak list, and native code hears about this event only at
        /// the switch between no handlers and some, so the number of native calls does not grow
        /// with the number of subscribers.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // Relies on WeakMulticastDelegate's conversion to bool, read before the add;
                // Attach below runs only when that value was false.
                bool hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionItemAdding(proxy);
                }
                // Keeps this collection reachable until after the native call, so the GC cannot
                // treat it as dead while the raw pointer from m_proxy is in use.
                GC.KeepAlive(this);
            }
            remove
            {
                // Reading the conversion on both sides of Remove means Detach runs only on a
                // true-to-false change; removing from a list that already converted to false never
                // detaches.
                bool hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Remove(value);
                bool hasHandlers = this.GetItemAdding();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Packs sender and e into an argument array for Invoke; with no subscribers this still
        /// creates the empty list through GetItemAdding but makes no native call.
        /// </summary>
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            this.GetItemAdding().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemAdded()
        {
            if (this.m_ItemAdded is null)
            {
                this.m_ItemAdded = new WeakMulticastDelegate();
            }
            return this.m_ItemAdded;
        }

        /// <summary>
        /// The same attach-on-first and detach-on-last rule as ItemAdding, against the native
        /// ItemAdded calls; each event has its own list, so subscribing here leaves the other
        /// events' native state alone.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                bool hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Remove(value);
                bool hasHandlers = this.GetItemAdded();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Invoke gets the arguments in the order sender then e, so handlers receive them in that
        /// order.
        /// </summary>
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            this.GetItemAdded().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemChanging()
        {
            if (this.m_ItemChanging is null)
            {
                this.m_ItemChanging = new WeakMulticastDelegate();
            }
            return this.m_ItemChanging;
        }

        /// <summary>
        /// If the conversion reads false, true, true as two handlers are added, Attach runs once;
        /// if it reads true, true, false as they are removed, Detach runs once, on the second
        /// removal.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                bool hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Remove(value);
                bool hasHandlers = this.GetItemChanging();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            this.GetItemChanging().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemChanged()
        {
            if (this.m_ItemChanged is null)
            {
                this.m_ItemChanged = new WeakMulticastDelegate();
            }
            return this.m_ItemChanged;
        }

        /// <summary>
        /// The proxy pointer is fetched only inside the branch that calls native code, so further
        /// adds and removes never touch m_proxy at all.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                bool hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Remove(value);
                bool hasHandlers = this.GetItemChanged();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            this.GetItemChanged().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (this.m_ItemRemoving is null)
            {
                this.m_ItemRemoving = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoving;
        }

        /// <summary>
        /// Removing a handler when no ItemRemoving list exists yet still creates one through
        /// GetItemRemoving and makes no native call, since the conversion was not true before the
        /// Remove.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Remove(value);
                bool hasHandlers = this.GetItemRemoving();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            this.GetItemRemoving().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (this.m_ItemRemoved is null)
            {
                this.m_ItemRemoved = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoved;
        }

        /// <summary>
        /// KeepAlive runs at the end of both accessors on every path, including those where no
        /// native call was made.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Remove(value);
                bool hasHandlers = this.GetItemRemoved();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            this.GetItemRemoved().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetClearing()
        {
            if (this.m_Clearing is null)
            {
                this.m_Clearing = new WeakMulticastDelegate();
            }
            return this.m_Clearing;
        }

        /// <summary>
        /// Clearing follows the same pattern, with its own list and its own native attach and
        /// detach calls.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                bool hadHandlers = this.GetClearing();
                this.GetClearing().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionClearing(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetClearing();
                this.GetClearing().Remove(value);
                bool hasHandlers = this.GetClearing();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionClearing(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            this.GetClearing().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetCleared()
        {
            if (this.m_Cleared is null)
            {
                this.m_Cleared = new WeakMulticastDelegate();
            }
            return this.m_Cleared;
        }

        /// <summary>
        /// Cleared is set up the same way, using the native Cleared attach and detach calls.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                bool hadHandlers = this.GetCleared();
                this.GetCleared().Add(value);
                if (!hadHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.AttachTerminationConditionCollectionCleared(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = this.GetCleared();
                this.GetCleared().Remove(value);
                bool hasHandlers = this.GetCleared();
                if (hadHandlers && !hasHandlers)
                {
                    CollectionNativeProxy* proxy = this.m_proxy.Proxy();
                    NativeMethods.DetachTerminationConditionCollectionCleared(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Like every raise_ method, this calls only the managed handlers; nothing in it reaches
        /// native code.
        /// </summary>
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            this.GetCleared().Invoke(new object[] { sender, e });
        }

        /// <summary>
        /// KeepAlive here covers only this call, so a caller that keeps using the returned pointer
        /// must keep this collection reachable itself.
        /// </summary>
        internal unsafe CollectionNativeProxy* GetProxy()
        {
            CollectionNativeProxy* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        /// <summary>
        /// Creates the handle object on first read and returns the same one afterwards; the
        /// attributes hide it from property grids, designers and the debugger view.
        /// </summary>
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy is null)
                {
                    this.m_proxy = new CollectionProxy();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// With disposing true, clears the Handle pointer through ProxyHandle, which first creates
        /// a handle object if none exists; m_proxy still refers to that object afterwards. With
        /// disposing false nothing happens.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
            }
        }

        /// <summary>
        /// Runs the disposing path, then tells the GC that no finalizer run is needed for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Walks positions 0 up to the Count seen at creation, reading each item through the
        /// collection's indexer; it holds no copy of the items, only the collection, the count, the
        /// position and its starting generation.
        /// </summary>
        internal class Enumerator : IEnumerator<ITerminationCondition>
        {
            private TerminationConditionCollection m_collection;
            private int m_count;
            private int m_index;
            private int m_generation;

            public Enumerator(TerminationConditionCollection collection)
            {
                // Starts before the first element, so Current throws until MoveNext has been
                // called once.
                this.m_index = -1;
                // The count is fixed here, so later size changes do not alter how many positions
                // are visited unless the generation check stops the walk first.
                this.m_count = collection.Count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }

            /// <summary>
            /// Both Current properties go through GetCurrent, so typed and untyped access apply the
            /// same range and generation checks.
            /// </summary>
            ITerminationCondition IEnumerator<ITerminationCondition>.Current =>
                this.GetCurrent();

            public virtual object Current =>
                this.GetCurrent();

            /// <summary>
            /// Checks validity before advancing, so a stale enumerator throws even when already
            /// past the end. Example: with count 2, calls return true, true, then false, and keep
            /// returning false while the index keeps growing.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (this.m_collection.m_dirty || (this.m_collection.m_generation != this.m_generation))
                {
                    throw new InvalidOperationException();
                }
                this.m_index++;
                return (this.m_index < this.m_count);
            }

            /// <summary>
            /// Rewinds the position only; the generation snapshot is kept, so an enumerator
            /// invalidated by a new generation still throws after Reset.
            /// </summary>
            public virtual void Reset()
            {
                this.m_index = -1;
            }

            /// <summary>
            /// Checks the index range first, then the dirty flag and generation, then reads the
            /// item live, so the value reflects the collection when Current is read, not when
            /// MoveNext ran.
            /// </summary>
            private ITerminationCondition GetCurrent()
            {
                int index = this.m_index;
                if ((index < 0) || (index >= this.m_count))
                {
                    throw new InvalidOperationException();
                }
                TerminationConditionCollection m_collection = this.m_collection;
                if (m_collection.m_dirty || (m_collection.m_generation != this.m_generation))
                {
                    throw new InvalidOperationException();
                }
                return m_collection[index];
            }

            /// <summary>
            /// Nothing to release; the enumerator holds only managed references.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            }

            /// <summary>
            /// Calls the empty Dispose(bool) and suppresses finalization, giving the usual dispose
            /// shape that foreach calls at the end of a loop.
            /// </summary>
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
