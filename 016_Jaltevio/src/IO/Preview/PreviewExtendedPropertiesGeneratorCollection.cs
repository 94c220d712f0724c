/*
 * Wraps a native collection of preview-properties generators in a managed object that is linked to
 * a native proxy allocated at construction. The event accessors reach that proxy through GetProxy.
 * Each of the eight collection events keeps a lazily created weak handler list. The native side is
 * subscribed only when an add turns the list's bool conversion from false to true, and
 * unsubscribed when a remove turns it back to false. Enumeration snapshots Count and a generation
 * number, and a dirty flag or a changed generation makes existing enumerators throw. Dispose
 * clears the proxy handle.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio_.System.Template;

namespace Jaltevio.IO.Preview {
    /// <summary>
    /// A collection containing extended preview properties generators.
    /// </summary>

    public partial class PreviewExtendedPropertiesGeneratorCollection : IPreviewExtendedPropertiesGeneratorCollection, ICollectionEvents, IProxyContainer, IDisposable {

        /// <summary>
        /// Created by the ProxyHandle getter. GetProxy reads this field directly, so it must exist
        /// before any event accessor runs; the constructor ensures this.
        /// </summary>
        private PreviewCollectionProxyHandle m_proxy;

        /// <summary>
        /// While set, every live enumerator throws. The next GetEnumerator or GetUntypedEnumerator
        /// call clears it and bumps m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Copied into each Enumerator when it is created. Bumping it when a dirty collection is
        /// enumerated again keeps older enumerators invalid even after m_dirty is cleared.
        /// </summary>
        private int m_generation;

        /// <summary>
        /// Handler list for ItemAdding, created on first use by GetItemAdding. The seven event
        /// fields below follow the same pattern.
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
        /// Runs Library.Initialize before the first instance is built or any static member is used.
        /// </summary>
        static PreviewExtendedPropertiesGeneratorCollection() {
            Library.Initialize();
        }

        /// <summary>
        /// Builds the native proxy that links this wrapper to the given unmanaged object and stores
        /// it in the proxy handle. m_dirty starts false, so the first enumerator is valid.
        /// </summary>
        internal unsafe PreviewExtendedPropertiesGeneratorCollection(Jaltevio.System.Template.NativeStub01* unmanagedObject) {
            m_dirty = false;
            // Allocate managed object proxy
            NativeTemplateRecord25* proxy = (NativeTemplateRecord25*)Module1.@new(160ul);
            NativeTemplateRecord25* created;
            try {
                // If allocation returned null, no proxy is constructed and a null handle is stored
                // below instead of throwing.
                created = proxy != null ? Module1.ConstructPreviewCollectionProxy(proxy, this, unmanagedObject, 1) : null;
            } catch {
                // Returns the block before rethrowing, and the original exception propagates
                // unchanged.
                Module1.delete(proxy, 160ul);
                throw;
            }
            // The ProxyHandle getter creates m_proxy on first access, so this assignment is also
            // what makes GetProxy usable.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)created;
            // Keeps the instance reachable until the handle has been stored.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies all items into array, starting at slot index. For example, with Count 3 and
        /// index 2, items 0, 1 and 2 land in array[2], array[3] and array[4].
        /// </summary>
        public virtual void CopyTo(IPreviewExtendedPropertiesGenerator[] array, int index) {
            // Count is read once. With Count 0 the array is never touched, so even a null array
            // does not throw. Bounds are not checked up front, so an array too short for index
            // plus Count throws partway, after some slots are already written.
            int count = Count;
            for ( int i = 0; i < count; i++ )
                array[index + i] = this[i];
        }

        public virtual bool IsReadOnly {
            // Always reports the collection as writable.
            get { return false; }
        }

        /// <summary>
        /// Clears the dirty flag before handing out the enumerator. If the flag was set, the
        /// generation is bumped first, so enumerators made before the change keep failing.
        /// </summary>
        public virtual IEnumerator<IPreviewExtendedPropertiesGenerator> GetEnumerator() {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Applies the same dirty and generation handling as GetEnumerator but returns a
        /// non-generic enumerator; IEnumerable.GetEnumerator routes here.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator() {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetUntypedEnumerator();
        }

        /// <summary>
        /// Lazily creates the ItemAdding handler list, so the accessors and raise_ItemAdding never
        /// see null.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding() {
            if ( m_ItemAdding == null )
                m_ItemAdding = new WeakMulticastDelegate();
            return m_ItemAdding;
        }

        public virtual unsafe event CollectionEventHandler ItemAdding {
            add {
                // The list's implicit bool value is read before the add. The native subscribe call
                // is made only when that value was false.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeItemAdding(GetProxy());
                // Keeps the wrapper reachable until the native call through its proxy has
                // returned.
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Remove(value);
                // Unsubscribes natively only when the list converted to true before the remove and
                // to false after. Removing a handler from a list that was already false makes no
                // native call.
                if ( hadHandlers && !(bool)GetItemAdding() )
                    Module1.PreviewCollectionUnsubscribeItemAdding(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e) {
            // Packs sender and args into an object array for the weak list's Invoke. With no
            // subscribers, the getter creates an empty list first.
            GetItemAdding().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemAdded() {
            if ( m_ItemAdded == null )
                m_ItemAdded = new WeakMulticastDelegate();
            return m_ItemAdded;
        }

        /// <summary>
        /// Same pattern as ItemAdding: a native subscribe on the list's false-to-true transition,
        /// and an unsubscribe on the true-to-false one.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdded {
            add {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeItemAdded(GetProxy());
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Remove(value);
                if ( hadHandlers && !(bool)GetItemAdded() )
                    Module1.PreviewCollectionUnsubscribeItemAdded(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e) {
            GetItemAdded().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanging() {
            if ( m_ItemChanging == null )
                m_ItemChanging = new WeakMulticastDelegate();
            return m_ItemChanging;
        }

        /// <summary>
        /// Each native subscribe and unsubscribe call needs the proxy, so GetProxy must not fail
        /// here, which holds once the constructor has run.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanging {
            add {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeItemChanging(GetProxy());
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Remove(value);
                if ( hadHandlers && !(bool)GetItemChanging() )
                    Module1.PreviewCollectionUnsubscribeItemChanging(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e) {
            GetItemChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanged() {
            if ( m_ItemChanged == null )
                m_ItemChanged = new WeakMulticastDelegate();
            return m_ItemChanged;
        }

        public virtual unsafe event CollectionEventHandler ItemChanged {
            add {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeItemChanged(GetProxy());
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Remove(value);
                if ( hadHandlers && !(bool)GetItemChanged() )
                    Module1.PreviewCollectionUnsubscribeItemChanged(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e) {
            GetItemChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoving() {
            if ( m_ItemRemoving == null )
                m_ItemRemoving = new WeakMulticastDelegate();
            return m_ItemRemoving;
        }

        public virtual unsafe event CollectionEventHandler ItemRemoving {
            add {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeItemRemoving(GetProxy());
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if ( hadHandlers && !(bool)GetItemRemoving() )
                    Module1.PreviewCollectionUnsubscribeItemRemoving(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e) {
            GetItemRemoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoved() {
            if ( m_ItemRemoved == null )
                m_ItemRemoved = new WeakMulticastDelegate();
            return m_ItemRemoved;
        }

        public virtual unsafe event CollectionEventHandler ItemRemoved {
            add {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeItemRemoved(GetProxy());
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if ( hadHandlers && !(bool)GetItemRemoved() )
                    Module1.PreviewCollectionUnsubscribeItemRemoved(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e) {
            GetItemRemoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetClearing() {
            if ( m_Clearing == null )
                m_Clearing = new WeakMulticastDelegate();
            return m_Clearing;
        }

        /// <summary>
        /// Clearing and Cleared follow the same lazy-list and transition-based native subscription
        /// rules as the item events.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Clearing {
            add {
                bool hadHandlers = GetClearing();
                GetClearing().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeClearing(GetProxy());
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetClearing();
                GetClearing().Remove(value);
                if ( hadHandlers && !(bool)GetClearing() )
                    Module1.PreviewCollectionUnsubscribeClearing(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e) {
            GetClearing().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetCleared() {
            if ( m_Cleared == null )
                m_Cleared = new WeakMulticastDelegate();
            return m_Cleared;
        }

        public virtual unsafe event CollectionEventHandler Cleared {
            add {
                bool hadHandlers = GetCleared();
                GetCleared().Add(value);
                if ( !hadHandlers )
                    Module1.PreviewCollectionSubscribeCleared(GetProxy());
                GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers = GetCleared();
                GetCleared().Remove(value);
                if ( hadHandlers && !(bool)GetCleared() )
                    Module1.PreviewCollectionUnsubscribeCleared(GetProxy());
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e) {
            GetCleared().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reinterprets the stored handle as the collection proxy. It uses m_proxy directly, so it
        /// throws NullReferenceException if ProxyHandle was never read. The pointer may be null if
        /// the constructor's allocation returned null.
        /// </summary>
        internal unsafe NativeTemplateRecord25* GetProxy() {
            NativeTemplateRecord25* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle {
            get {
                if ( m_proxy == null )
                    m_proxy = new PreviewCollectionProxyHandle();
                return m_proxy;
            }
        }

        /// <summary>
        /// Only the disposing path clears the handle; a call with false does nothing.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing) {
            if ( disposing ) {
                // Goes through the ProxyHandle getter, so disposing an instance whose handle
                // object was never created first creates one.
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose() {
            // Dispose(true) runs before finalization is suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// An enumerator of items in a <see cref="PreviewExtendedPropertiesGeneratorCollection"/> instance.
        /// </summary>

        internal class Enumerator : IEnumerator<IPreviewExtendedPropertiesGenerator> {

            /// <summary>
            /// Position before the first item is -1, and Reset returns here.
            /// </summary>
            private int m_index;

            /// <summary>
            /// Count captured at construction; MoveNext stops at this value even if the live count
            /// differs.
            /// </summary>
            private int m_count;
            /// <summary>
            /// Generation seen at creation, compared on every MoveNext and every read of Current.
            /// </summary>
            private int m_generation;

            private PreviewExtendedPropertiesGeneratorCollection m_collection;

            /// <summary>
            /// Snapshots count and generation up front. The collection reference is kept so items
            /// and flags are read live.
            /// </summary>
            public Enumerator(PreviewExtendedPropertiesGeneratorCollection collection) {
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            IPreviewExtendedPropertiesGenerator IEnumerator<IPreviewExtendedPropertiesGenerator>.Current {
                get { return GetCurrent(); }
            }

            public virtual object Current {
                get { return GetCurrent(); }
            }

            /// <summary>
            /// Checks for invalidation before advancing. With a snapshot count of 2, the calls
            /// return true (index 0), true (index 1), then false (index 2). Each further call keeps
            /// advancing and returning false.
            /// </summary>
            public virtual bool MoveNext() {
                if ( m_collection.m_dirty == true || m_collection.m_generation != m_generation )
                    throw new InvalidOperationException();
                return ++m_index < m_count;
            }

            /// <summary>
            /// Rewinds without rechecking the collection, so a stale enumerator throws only on the
            /// next MoveNext or Current.
            /// </summary>
            public virtual void Reset() {
                m_index = -1;
            }

            /// <summary>
            /// Holds nothing to release.
            /// </summary>
            protected virtual void Dispose(bool disposing) {
            }

            public void Dispose() {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }

            /// <summary>
            /// Rejects reads before the first MoveNext (index -1) and past the end (index equal to
            /// the snapshot count). It also rejects any read once the collection is dirty or its
            /// generation has changed. The item itself is fetched live through the indexer.
            /// </summary>
            private IPreviewExtendedPropertiesGenerator GetCurrent() {
                int index = m_index;
                if ( index < 0 || index >= m_count || m_collection.m_dirty == true || m_collection.m_generation != m_generation )
                    throw new InvalidOperationException();
                IPreviewExtendedPropertiesGenerator result = m_collection[index];
                GC.KeepAlive(this);
                return result;
            }
        }
    }
}
