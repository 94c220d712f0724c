/*
 * Wraps a native collection object in a managed IViewer collection that enumerates by index and
 * forwards eight collection change events. The constructor allocates a 160-byte native proxy bound
 * to this object and stores its pointer in a lazily created ProxyHandleStore. The event accessors,
 * GetProxy and Dispose then reach that store through m_proxy or ProxyHandle. Each event keeps its
 * handlers in a lazily created WeakMulticastDelegate. The matching native notification is
 * connected when the list's bool conversion first turns true and disconnected when it turns false
 * again. Enumerators snapshot Count and a generation number, and fail once the collection is dirty
 * or the generation has moved on.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio_.System.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Windows
{
    public partial class ViewerCollection : IViewerCollection, ICollectionEvents, IDisposable, IProxyContainer
    {
        /// <summary>
        /// Runs Library.Initialize before the first instance is created or any static member is
        /// used, so it precedes the constructor's native calls.
        /// </summary>
        static ViewerCollection()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Builds the native proxy for unmanagedObject and stores it in ProxyHandle; the 160-byte
        /// allocation size is matched by the same size in the cleanup delete.
        /// </summary>
        internal unsafe ViewerCollection(Jaltevio.System.Template.NativeResourceSeven* unmanagedObject)
        {
            m_dirty = false;
            PageHeader* memory = (PageHeader*)Module1.@new(160ul);
            // constructed stays false if CreateViewerCollectionProxy throws, which lets the
            // finally block free the raw memory before the exception propagates; on success the
            // memory is not freed here.
            bool constructed = false;
            PageHeader* proxy;
            try
            {
                // A null allocation skips the proxy call and yields a null proxy, so
                // ProxyHandle.Handle ends up null instead of an exception being thrown here.
                proxy = memory != null ? Module1.CreateViewerCollectionProxy(memory, this, unmanagedObject, 1) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory, 160ul);
                }
            }
            // Going through ProxyHandle creates m_proxy, which the event accessors and GetProxy
            // later dereference directly without a null check.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Keeps this object reachable until the handle is stored, since this was passed to the
            // native proxy constructor.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Always false, whatever the state of the native object.
                return false;
            }
        }

        /// <summary>
        /// Copies all elements into the array, starting at array slot index.
        /// For example, with Count 3 and index 2, items 0..2 go to array[2..4].
        /// </summary>
        public virtual void CopyTo(IViewer[] array, int index)
        {
            // Count is read once, so exactly that many items are copied; if the array has fewer
            // than index + Count slots, the array access throws partway through with the earlier
            // slots already written.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                array[index + i] = this[i];
            }
        }

        /// <summary>
        /// If the collection is dirty, bumping m_generation and clearing the flag makes enumerators
        /// created earlier throw on their next MoveNext, while the new one snapshots the new
        /// generation and starts valid; if not dirty, older enumerators stay valid.
        /// </summary>
        public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Same generation step as GetUntypedEnumerator and the same Enumerator type, so typed and
        /// untyped iteration share one invalidation rule.
        /// </summary>
        public virtual IEnumerator<IViewer> GetEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Routes through GetUntypedEnumerator so the dirty/generation step is not skipped for
        /// non-generic callers.
        /// </summary>
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetUntypedEnumerator();
        }

        /// <summary>
        /// Hands sender and e to the Cleared handler list's Invoke as a two-element object array;
        /// GetCleared creates the list on demand, so raising never sees null.
        /// </summary>
        [SpecialName()]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[] { sender, e });
            // Holds the collection reachable until Invoke has returned.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as raise_Cleared, for the Clearing list.
        /// </summary>
        [SpecialName()]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as raise_Cleared, for the ItemAdding list.
        /// </summary>
        [SpecialName()]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            GetItemAdding().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as raise_Cleared, for the ItemAdded list.
        /// </summary>
        [SpecialName()]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as raise_Cleared, for the ItemChanging list.
        /// </summary>
        [SpecialName()]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as raise_Cleared, for the ItemChanged list.
        /// </summary>
        [SpecialName()]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as raise_Cleared, for the ItemRemoving list.
        /// </summary>
        [SpecialName()]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as raise_Cleared, for the ItemRemoved list.
        /// </summary>
        [SpecialName()]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Repeated subscriptions cause one native connect, made only when the list converted to
        /// false before the add. Removal disconnects only on a true-to-false change, so removing
        /// from an empty list makes no native call.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // Read before Add so the add that first turns the list true can be detected.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Add(value);
                if (!hadHandlers)
                {
                    // m_proxy is non-null once the constructor has run; KeepAlive holds this
                    // reachable until the pointer has been read, before the native call uses it.
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Remove(value);
                // Requiring hadHandlers as well as the empty result prevents a disconnect when
                // nothing was connected.
                if (hadHandlers && !GetItemAdding())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same connect/disconnect rule as ItemAdding, for the native ItemAdded notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Add(value);
                if (!hadHandlers)
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Remove(value);
                if (hadHandlers && !GetItemAdded())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same connect/disconnect rule as ItemAdding, for the native ItemChanging notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Add(value);
                if (!hadHandlers)
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Remove(value);
                if (hadHandlers && !GetItemChanging())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same connect/disconnect rule as ItemAdding, for the native ItemChanged notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Add(value);
                if (!hadHandlers)
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Remove(value);
                if (hadHandlers && !GetItemChanged())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same connect/disconnect rule as ItemAdding, for the native ItemRemoving notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Add(value);
                if (!hadHandlers)
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (hadHandlers && !GetItemRemoving())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same connect/disconnect rule as ItemAdding, for the native ItemRemoved notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Add(value);
                if (!hadHandlers)
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (hadHandlers && !GetItemRemoved())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same connect/disconnect rule as ItemAdding, for the native Clearing notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                bool hadHandlers = GetClearing();
                GetClearing().Add(value);
                if (!hadHandlers)
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectClearing(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetClearing();
                GetClearing().Remove(value);
                if (hadHandlers && !GetClearing())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectClearing(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same connect/disconnect rule as ItemAdding, for the native Cleared notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                bool hadHandlers = GetCleared();
                GetCleared().Add(value);
                if (!hadHandlers)
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectCleared(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetCleared();
                GetCleared().Remove(value);
                if (hadHandlers && !GetCleared())
                {
                    PageHeader* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectCleared(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns the raw native proxy pointer; KeepAlive holds the collection reachable until the
        /// pointer has been read from m_proxy.
        /// </summary>
        internal unsafe PageHeader* GetProxy()
        {
            PageHeader* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            // Creates the store on first access, so this getter never returns null; the
            // constructor and Dispose rely on that when they assign Handle.
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new ProxyHandleStore();
                }
                return m_proxy;
            }
        }

        /// <summary>
        /// Assigned only inside the ProxyHandle getter.
        /// </summary>
        private ProxyHandleStore m_proxy;

        /// <summary>
        /// When true, the next GetEnumerator call starts a new generation, and any live enumerator
        /// throws from MoveNext or Current.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Compared against each enumerator's snapshot; incremented only when an enumerator is
        /// requested while dirty.
        /// </summary>
        private int m_generation;

        /// <summary>
        /// Only disposing true clears the handle; with false nothing happens. Clearing goes through
        /// ProxyHandle, so a store is created if none exists.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Calling this again just assigns null to the handle once more.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Creates the handler list on first use so the accessors and raise methods never see null;
        /// the seven getters below follow the same rule.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }

        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
            {
                m_ItemAdded = new WeakMulticastDelegate();
            }
            return m_ItemAdded;
        }

        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
            {
                m_ItemChanging = new WeakMulticastDelegate();
            }
            return m_ItemChanging;
        }

        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
            {
                m_ItemChanged = new WeakMulticastDelegate();
            }
            return m_ItemChanged;
        }

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
            {
                m_ItemRemoving = new WeakMulticastDelegate();
            }
            return m_ItemRemoving;
        }

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
            {
                m_ItemRemoved = new WeakMulticastDelegate();
            }
            return m_ItemRemoved;
        }

        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
            {
                m_Clearing = new WeakMulticastDelegate();
            }
            return m_Clearing;
        }

        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
            {
                m_Cleared = new WeakMulticastDelegate();
            }
            return m_Cleared;
        }
        /// <summary>
        /// One handler list per event, each null until its getter first runs.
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
        /// Walks the owner through its indexer instead of copying items, checking the owner's dirty
        /// flag and generation on every step.
        /// </summary>
        internal class Enumerator : IEnumerator<IViewer>
        {
            public Enumerator(ViewerCollection collection)
            {
                // Starts before the first item; Count is captured now, so items added later are
                // not visited even if the generation stays the same.
                m_index = -1;
                m_count = collection.Count;
                // Any later mismatch with the owner's generation makes MoveNext and Current throw.
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            IViewer IEnumerator<IViewer>.Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <summary>
            /// Gets: A reference to the element at the current position.
            /// </summary>
            public virtual object Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <summary>
            /// Advances the enumerator to the next element in the sequence.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Checked before advancing, so a stale enumerator throws even past the end. For
                // Count 2, calls return true, true, false, with m_index ending at 2.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                m_index++;
                return m_index < m_count;
            }

            /// <summary>
            /// Resets the enumerator to the start of the sequence.
            /// </summary>
            public virtual void Reset()
            {
                // Only the position resets; the generation snapshot is kept, so an invalidated
                // enumerator stays invalid after Reset.
                m_index = -1;
            }

            private IViewer GetCurrent()
            {
                // Throws before the first MoveNext (index -1), once the index reaches the snapshot
                // count, or after the owner became dirty or changed generation.
                if (m_index >= 0 && m_index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
                {
                    // Each access reads through the owner's indexer; Current is not cached between
                    // calls.
                    IViewer viewer = m_collection[m_index];
                    GC.KeepAlive(this);
                    return viewer;
                }
                throw new InvalidOperationException();
            }

            /// <summary>
            /// Nothing to release; the enumerator holds only managed fields.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }

            private int m_index;
            private int m_count;
            private int m_generation;
            private ViewerCollection m_collection;
        }
    }
}
