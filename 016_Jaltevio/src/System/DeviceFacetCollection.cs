/*
 * Wraps a native device facet collection behind a proxy handle and exposes it as a list of
 * IDeviceFacet with eight collection change events. The internal constructor builds the native
 * proxy and stores it in the lazily created handle; the event accessors and GetProxy read the
 * typed pointer from that same handle. Each event keeps its own weak delegate list, created on
 * first use, and asks the native side to connect or disconnect only when that list's bool value
 * flips. Enumeration is guarded by m_dirty and m_generation: requesting an enumerator while
 * m_dirty is set bumps the generation, and older enumerators then throw.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Com = Jaltevio_.System;

namespace Jaltevio.System
{
    public partial class DeviceFacetCollection : IDeviceFacetCollection, ICollectionEvents, IProxyContainer, IDisposable
    {
        /// <summary>
        /// Typed handle for the native proxy; created lazily by ProxyHandle and read directly by
        /// the event accessors and GetProxy.
        /// </summary>
        private DeviceFacetCollectionHandle m_proxy;
        /// <summary>
        /// Marks the collection as changed; while set, enumerators throw, and the next enumerator
        /// request clears it after bumping m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Compared against each enumerator's snapshot; once it changes, existing enumerators throw
        /// on MoveNext or Current.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// One weak delegate list per event, left null until that event is first subscribed or
        /// raised.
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
        /// Runs Library.Initialize once, before the first instance or static member of this type is
        /// used.
        /// </summary>
        static DeviceFacetCollection()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Allocates a 160-byte native block, constructs the proxy in it around unmanagedObject,
        /// and stores the resulting pointer in the handle.
        /// </summary>
        internal unsafe DeviceFacetCollection(Jaltevio.System.Template.NativeStub18* unmanagedObject)
        {
            m_dirty = false;
            NativeTemplateRecord41* memory = (NativeTemplateRecord41*)Module1.@new(160ul);
            NativeTemplateRecord41* proxy = null;
            bool constructed = false;
            try
            {
                // If allocation returned null the proxy stays null, so the handle ends up holding
                // null instead of this constructor throwing.
                if (memory != null)
                    proxy = Module1.ConstructDeviceFacetCollectionProxy(memory, this, unmanagedObject, 1);
                constructed = true;
            }
            finally
            {
                // Frees the 160-byte block only when proxy construction threw, so a failed
                // construction does not leak it; on success the block is kept for the proxy.
                if (!constructed)
                    Module1.delete(memory, 160ul);
            }
            // Going through ProxyHandle creates the DeviceFacetCollectionHandle on first access
            // before the pointer is stored in it.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        }

        /// <summary>
        /// Element i of the collection is written to a[index + i]; the loop runs from zero up to
        /// Count.
        /// </summary>
        public virtual void CopyTo(IDeviceFacet[] a, int index)
        {
            // Count is read once; if a is too short for index + Count the array write throws
            // partway, with earlier elements already copied. For index 2 and Count 3, slots 2, 3
            // and 4 are written.
            int count = Count;
            for (int i = 0; i < count; i++)
                a[index + i] = this[i];
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public virtual IEnumerator<IDeviceFacet> GetEnumerator()
        {
            // A pending change bumps the generation so enumerators made before it become invalid;
            // clearing m_dirty then lets the new enumerator run.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Repeats the generic version's generation step, so enumerating through the
            // non-generic interface invalidates older enumerators the same way.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetUntypedEnumerator();
        }

        /// <summary>
        /// Creates the ItemAdding list on first call; every Get* method below uses the same lazy
        /// pattern.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
                m_ItemAdding = new WeakMulticastDelegate();
            return m_ItemAdding;
        }

        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // The list's bool conversion, read before adding, decides whether this is the
                // first subscriber; only then is the native ItemAdding notification connected, so
                // later adds do not connect again.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Add(value);
                if (!hadHandlers)
                    Module1.ConnectItemAdding(m_proxy.Proxy());
            }
            remove
            {
                // Comparing the bool value before and after removal disconnects the native side
                // only on a true-to-false change, so removing from an already empty list does
                // nothing native.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Remove(value);
                bool hasHandlers = GetItemAdding();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectItemAdding(m_proxy.Proxy());
            }
        }

        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // Handlers are invoked through the weak list with sender and e packed into an argument
            // array; raising also creates the list if no handler was ever added.
            GetItemAdding().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
                m_ItemAdded = new WeakMulticastDelegate();
            return m_ItemAdded;
        }

        /// <summary>
        /// Same connect-on-first, disconnect-on-last pattern as ItemAdding, wired to the native
        /// ItemAdded notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Add(value);
                if (!hadHandlers)
                    Module1.ConnectItemAdded(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Remove(value);
                bool hasHandlers = GetItemAdded();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectItemAdded(m_proxy.Proxy());
            }
        }

        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
                m_ItemChanging = new WeakMulticastDelegate();
            return m_ItemChanging;
        }

        /// <summary>
        /// Same pattern, wired to the native ItemChanging notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Add(value);
                if (!hadHandlers)
                    Module1.ConnectItemChanging(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Remove(value);
                bool hasHandlers = GetItemChanging();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectItemChanging(m_proxy.Proxy());
            }
        }

        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
                m_ItemChanged = new WeakMulticastDelegate();
            return m_ItemChanged;
        }

        /// <summary>
        /// Same pattern, wired to the native ItemChanged notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Add(value);
                if (!hadHandlers)
                    Module1.ConnectItemChanged(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Remove(value);
                bool hasHandlers = GetItemChanged();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectItemChanged(m_proxy.Proxy());
            }
        }

        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
                m_ItemRemoving = new WeakMulticastDelegate();
            return m_ItemRemoving;
        }

        /// <summary>
        /// Same pattern, wired to the native ItemRemoving notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Add(value);
                if (!hadHandlers)
                    Module1.ConnectItemRemoving(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Remove(value);
                bool hasHandlers = GetItemRemoving();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectItemRemoving(m_proxy.Proxy());
            }
        }

        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
                m_ItemRemoved = new WeakMulticastDelegate();
            return m_ItemRemoved;
        }

        /// <summary>
        /// Same pattern, wired to the native ItemRemoved notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Add(value);
                if (!hadHandlers)
                    Module1.ConnectItemRemoved(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Remove(value);
                bool hasHandlers = GetItemRemoved();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectItemRemoved(m_proxy.Proxy());
            }
        }

        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
                m_Clearing = new WeakMulticastDelegate();
            return m_Clearing;
        }

        /// <summary>
        /// Same pattern, wired to the native Clearing notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                bool hadHandlers = GetClearing();
                GetClearing().Add(value);
                if (!hadHandlers)
                    Module1.ConnectClearing(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetClearing();
                GetClearing().Remove(value);
                bool hasHandlers = GetClearing();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectClearing(m_proxy.Proxy());
            }
        }

        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[] { sender, e });
        }

        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
                m_Cleared = new WeakMulticastDelegate();
            return m_Cleared;
        }

        /// <summary>
        /// Same pattern, wired to the native Cleared notification.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                bool hadHandlers = GetCleared();
                GetCleared().Add(value);
                if (!hadHandlers)
                    Module1.ConnectCleared(m_proxy.Proxy());
            }
            remove
            {
                bool hadHandlers = GetCleared();
                GetCleared().Remove(value);
                bool hasHandlers = GetCleared();
                if (hadHandlers && !hasHandlers)
                    Module1.DisconnectCleared(m_proxy.Proxy());
            }
        }

        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[] { sender, e });
        }

        /// <summary>
        /// Reads m_proxy directly, so it expects the handle to exist already, as it does after the
        /// internal constructor stores into it through ProxyHandle.
        /// </summary>
        internal unsafe NativeTemplateRecord41* GetProxy()
        {
            return m_proxy.Proxy();
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            // Creates the typed handle on first access so callers can store into Handle without a
            // null check.
            get
            {
                if (m_proxy == null)
                    m_proxy = new DeviceFacetCollectionHandle();
                return m_proxy;
            }
        }

        /// <summary>
        /// Clears the stored pointer through ProxyHandle, which creates an empty handle first if
        /// none existed yet.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
        }

        public virtual T Find<T>()
        {
            // Casts the untyped result; when nothing matches, a reference type T gets null while a
            // value type T throws on unboxing null.
            return (T)Find(typeof(T));
        }

        public virtual IDeviceFacet Find(Type deviceFacetType)
        {
            // Walks the collection through GetEnumerator, so a pending m_dirty bumps the
            // generation and invalidates other live enumerators; the first facet in index order
            // whose runtime type Helper.IsDerivedFrom accepts is returned.
            foreach (IDeviceFacet facet in this)
            {
                if (Helper.IsDerivedFrom(facet.GetType(), deviceFacetType))
                    return facet;
            }
            // Reached when no facet matched, including when the collection is empty.
            return null;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only explicit disposal releases the proxy; a call with false does nothing here.
            if (disposing)
                ReleaseProxy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Index-based enumerator over a snapshot of Count and m_generation taken at creation; it
        /// fetches each item through the collection indexer and fails fast once the collection is
        /// marked dirty or its generation moves.
        /// </summary>
        internal class Enumerator : IEnumerator<IDeviceFacet>
        {
            private int m_index;
            private int m_count;
            private int m_generation;
            private DeviceFacetCollection m_collection;

            public Enumerator(DeviceFacetCollection collection)
            {
                // -1 means before the first element, so Current throws until MoveNext has run.
                m_index = -1;
                // Count is captured once, so size changes that do not bump the generation are not
                // seen by this enumerator.
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            IDeviceFacet IEnumerator<IDeviceFacet>.Current
            {
                get { return GetCurrent(); }
            }

            public virtual object Current
            {
                get { return GetCurrent(); }
            }

            public virtual bool MoveNext()
            {
                // Checked before advancing, so a stale enumerator throws even when it is already
                // past the end.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    throw new InvalidOperationException();
                m_index++;
                // With Count 2, calls return true (index 0), true (index 1), then false (index 2);
                // further calls keep incrementing and keep returning false.
                return m_index < m_count;
            }

            public virtual void Reset()
            {
                // Only rewinds the index; the captured count and generation stay, so a reset
                // enumerator over a changed collection still throws.
                m_index = -1;
            }

            private IDeviceFacet GetCurrent()
            {
                // Valid only after a successful MoveNext and before the end, and only while the
                // collection is unchanged; each read goes back to the indexer instead of caching
                // the item.
                if (m_index >= 0 && m_index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
                    return m_collection[m_index];
                throw new InvalidOperationException();
            }

            /// <summary>
            /// Holds no resources, so there is nothing to release.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
