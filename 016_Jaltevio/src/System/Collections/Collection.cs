/*
 * Builds a managed collection object around an unmanaged one. The internal constructor creates a
 * native proxy bound to this instance and stores its pointer in a handle that is created on first
 * read of ProxyHandle; the event accessors and GetProxy read that pointer back. Each of the eight
 * events keeps its own WeakMulticastDelegate list and calls a native routine only when the list's
 * truth test changes from false to true, or from true back to false. The raise_ methods hand
 * sender and arguments to those lists. Enumerators compare a generation counter and a dirty flag
 * so that a stale enumerator throws instead of reading items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Jaltevio.Interop;

namespace Jaltevio.System.Collections
{
    /// <summary>
    /// A common generic array class
    /// </summary>
    public partial class Collection : ICollection, ICollectionEvents, IProxyContainer, IDisposable
    {
        /// <summary>
        /// Holds the native proxy pointer. It is created on the first read of ProxyHandle, which
        /// the constructor performs when it caches the proxy, and the event accessors read the
        /// pointer back through Proxy().
        /// </summary>
        Jaltevio.Interop.Template.CollectionHandle2 m_proxy;
        /// <summary>
        /// Works together with m_generation. GetEnumerator and GetUntypedEnumerator clear this flag
        /// and, if it was set, advance the generation first. Enumerators throw while the flag is
        /// set.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Each enumerator copies this counter when it is created, and once the counter changes,
        /// every enumerator made earlier fails in MoveNext and Current. In this code it advances
        /// only when an enumerator is requested while m_dirty is set.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// These subscriber lists, one per event, stay null until the matching Get method first
        /// runs, so an instance that never gets a subscriber or a raise allocates none of them.
        /// </summary>
        WeakMulticastDelegate m_ItemAdding;
        WeakMulticastDelegate m_ItemAdded;
        WeakMulticastDelegate m_ItemChanging;
        WeakMulticastDelegate m_ItemChanged;
        WeakMulticastDelegate m_ItemRemoving;
        WeakMulticastDelegate m_ItemRemoved;
        WeakMulticastDelegate m_Clearing;
        WeakMulticastDelegate m_Cleared;

        internal unsafe Collection(Jaltevio.System.Template.NativeCleanupHelper* unmanagedObject)
            : base()
        {
            m_dirty = false;
            // Create proxy object
            Jaltevio.Interop.Template.NativeTemplateRecord39*  proxy = (Jaltevio.Interop.Template.NativeTemplateRecord39* )Module1.@new(160);
            Boolean success = false;
            try
            {
                if (proxy != null)
                {
                    // Create proxy
                    proxy = Module1.bmyk( proxy, this, unmanagedObject, 1);
                }
                success = true;
            }
            finally
            {
                // Success is still false here only when bmyk threw. At that point proxy still
                // holds the @new result, because the assignment from bmyk never completed, so that
                // block goes to delete with the matching 160. The exception then keeps
                // propagating, so no pointer is cached.
                if (success == false)
                    Module1.delete( proxy, 160);
            }
            // Cache proxy object
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy * )proxy;
            // Keep proxy alive
            GC.KeepAlive(this); 
        }

        /// <summary>
        /// Returns false in this class. Because the property is virtual, a subclass can report
        /// otherwise.
        /// </summary>
        public virtual bool IsReadOnly
        {
            // Marshals the returned bool as one unsigned byte instead of the default four-byte
            // Win32 BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Starts a fresh snapshot. Example: with the generation at 3 and m_dirty set, this call
        /// makes the generation 4 and clears the flag. An enumerator made earlier still holds 3, so
        /// it keeps throwing even though the flag is now clear, while the new enumerator runs
        /// normally.
        /// </summary>
        public virtual global::System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Collection.Enumerator(this);
        }

        /// <summary>
        /// Runs the same generation step as GetEnumerator and returns the same Enumerator type
        /// through the non-generic interface, so calling either method can invalidate older
        /// enumerators.
        /// </summary>
        public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Collection.Enumerator(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path comes here too, so a foreach over the untyped interface
        /// also runs the generation step.
        /// </summary>
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
{
    return GetUntypedEnumerator();
}

        /// <summary>
        /// Creates the list on first use, so the accessors and raise_ItemAdding can both call this
        /// without a null check. The same pattern repeats for every event below.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            { 
                m_ItemAdding = new WeakMulticastDelegate(); 
            }
            return m_ItemAdding;
        }

        /// <summary>
        /// Event fired before item added
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            // Calls native code only for the first subscription. Module1.bmyj runs only when the
            // list tested false before this Add, so later subscriptions add to the list without
            // any native call.
            add
            {
                // The ! operator applies to the WeakMulticastDelegate itself and relies on that
                // type's own truth test. The list is read before Add so that the result reflects
                // the state before this subscriber was added.
                bool weekItemAddingHasNoSubscribers = !GetItemAdding();
                GetItemAdding().Add(value);
                if (weekItemAddingHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyj(temp_prox);
                }
                    
                // Keeps this instance reachable until after bmyj has returned, so it cannot be
                // collected while native code is using the pointer taken from its handle.
                GC.KeepAlive(this);
            }
            // Calls native code only on the change from subscribed to empty. hadSubscribers is
            // read before Remove and the list is tested again after it, so removing from a list
            // that already tests false never calls Module1.bmyi.
            remove
            {
                bool hadSubscribers = GetItemAdding();
                GetItemAdding().Remove(value);
                if (hadSubscribers && !GetItemAdding())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyi(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired before item added
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // Packs sender and e into a two-element array, sender first, for Invoke. Because
            // GetItemAdding creates the list on demand, raising the event with no subscribers does
            // not dereference null.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdding().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
            { 
                m_ItemAdded = new WeakMulticastDelegate(); 
            }
            return m_ItemAdded;
        }

        /// <summary>
        /// Event fired after item added
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            // Follows the same first-subscriber and last-removal rule as ItemAdding, but calls
            // Module1.bmyh on the first subscription and Module1.bmyg when the list empties.
            add
            {
                bool weekItemAddedHasNoSubscribers = !GetItemAdded();
                GetItemAdded().Add(value);
                if (weekItemAddedHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyh(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetItemAdded();
                GetItemAdded().Remove(value);
                if (hadSubscribers && !GetItemAdded())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyg(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired after item added
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdded().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
            { 
                m_ItemChanging = new WeakMulticastDelegate(); 
            }
            return m_ItemChanging;
        }

        /// <summary>
        /// Event fired before an item is changed
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            // Follows the same transition rule, calling Module1.bmyb when the first handler is
            // attached and Module1.bmya when the last one is removed.
            add
            {
                bool weekItemChangingHasNoSubscribers = !GetItemChanging();
                GetItemChanging().Add(value);
                if (weekItemChangingHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyb(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetItemChanging();
                GetItemChanging().Remove(value);
                if (hadSubscribers && !GetItemChanging())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmya(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired before an item is changed
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanging().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
            { 
                m_ItemChanged = new WeakMulticastDelegate(); 
            }
            return m_ItemChanged;
        }

        /// <summary>
        /// Event fired after an item is changed
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            // Follows the same transition rule, calling Module1.bmxz on the first subscription and
            // Module1.bmxy when the list stops testing true.
            add
            {
                bool weekItemChangedHasNoSubscribers = !GetItemChanged();
                GetItemChanged().Add(value);
                if (weekItemChangedHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmxz(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetItemChanged();
                GetItemChanged().Remove(value);
                if (hadSubscribers && !GetItemChanged())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmxy(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired after an item is changed
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanged().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
            { 
                m_ItemRemoving = new WeakMulticastDelegate(); 
            }
            return m_ItemRemoving;
        }

        /// <summary>
        /// Event fired before an item is removed
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            // Follows the same transition rule, calling Module1.bmyf on the first subscription and
            // Module1.bmye when the last handler is removed.
            add
            {
                bool weekItemRemovingHasNoSubscribers = !GetItemRemoving();
                GetItemRemoving().Add(value);
                if (weekItemRemovingHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyf(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (hadSubscribers && !GetItemRemoving())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmye(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired before an item is removed
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoving().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
            { 
                m_ItemRemoved = new WeakMulticastDelegate(); 
            }
            return m_ItemRemoved;
        }

        /// <summary>
        /// Event fired after an item is removed
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            // Follows the same transition rule, calling Module1.bmyd on the first subscription and
            // Module1.bmyc when the list empties.
            add
            {
                bool weekItemRemovedHasNoSubscribers = !GetItemRemoved();
                GetItemRemoved().Add(value);
                if (weekItemRemovedHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyd(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (hadSubscribers && !GetItemRemoved())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmyc(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired after an item is removed
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoved().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
            { 
                m_Clearing = new WeakMulticastDelegate(); 
            }
            return m_Clearing;
        }

        /// <summary>
        /// Event fired before the array is cleared
        /// </summary>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            // Follows the same transition rule, calling Module1.bmxx on the first subscription and
            // Module1.bmxw when the last handler is removed.
            add
            {
                bool weekClearingHasNoSubscribers = !GetClearing();
                GetClearing().Add(value);
                if (weekClearingHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmxx(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetClearing();
                GetClearing().Remove(value);
                if (hadSubscribers && !GetClearing())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmxw(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired before the array is cleared
        /// </summary>
        [SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            // Uses the same sender-then-e array layout as the item events, so one handler shape
            // serves every event of this class.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetClearing().Invoke(args);
            GC.KeepAlive(this);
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
        /// Event fired after the array is cleared
        /// </summary>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            // Follows the same transition rule, calling Module1.bmxv on the first subscription and
            // Module1.bmxu when the list empties.
            add
            {
                bool weekClearedHasNoSubscribers = !GetCleared();
                GetCleared().Add(value);
                if (weekClearedHasNoSubscribers)
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmxv(temp_prox);
                }
                    
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadSubscribers = GetCleared();
                GetCleared().Remove(value);
                if (hadSubscribers && !GetCleared())
                { 
                    // Call native 
                    Jaltevio.Interop.Template.NativeTemplateRecord39* temp_prox = m_proxy.Proxy();
                    GC.KeepAlive(this);	 
                    Module1.bmxu(temp_prox);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event fired after the array is cleared
        /// </summary>
        [SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetCleared().Invoke(args);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns the raw native pointer. KeepAlive covers this instance only up to the return, so
        /// a caller that keeps using the pointer afterwards must keep the Collection reachable
        /// itself.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord39* GetProxy()
        {
            Jaltevio.Interop.Template.NativeTemplateRecord39* returnValue = m_proxy.Proxy();
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Hides the handle from debugger variable views and from property grids.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            // Creates an empty handle on the first read, so this getter never returns null. The
            // constructor relies on that to store the pointer, and Dispose relies on it to clear
            // the pointer.
            get
            {
                if (m_proxy == null)
        { m_proxy = new Jaltevio.Interop.Template.CollectionHandle2(); }
                return m_proxy;
            }
        }

        private unsafe void Destroy()
        {
            // Remove unmanaged object
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// With disposing true, this clears the pointer held by the handle, creating the handle
        /// first if it was never read. With disposing false it does nothing, which leaves the
        /// handle untouched on a finalizer path.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {    
                // Remove unmanaged object
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Dispose of instance of native object
        /// </summary>
        public void Dispose()
        {
            // Runs the virtual Dispose(true) so that subclasses can add their own cleanup, then
            // asks the runtime not to run this object's finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// This snapshot enumerator fixes the item count and the generation when it is created,
        /// then reads items by position through the collection's indexer.
        /// </summary>
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<object>
        {
            int m_index;
            int m_count;
            int m_generation;
            private Collection m_collection;

            /// <summary>
            /// m_index starts at -1, so Current throws until the first MoveNext. The count is read
            /// only once, here, so the number of positions visited is fixed at this point.
            /// </summary>
            public Enumerator(Collection collection)
            {
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            private void Destroy()
            { 
            }

            /// <summary>
            /// Both the interface's Current and the public Current go through GetCurrent, so they
            /// share its range and staleness checks.
            /// </summary>
            object global::System.Collections.Generic.IEnumerator<object>.Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            public virtual object Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <summary>
            /// Checks for staleness before moving, then advances one step. Example with a count of
            /// 2: the calls return true at index 0 and 1 and false at index 2. Further calls keep
            /// returning false at 3, 4 and so on, but a dirty collection or a changed generation
            /// throws InvalidOperationException even past the end.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                { 
                    throw new global::System.InvalidOperationException();
                }
                m_index = m_index + 1;
                return (m_index < m_count);
            }

            /// <summary>
            /// Rewinds to before the first item without checking staleness or rereading the count.
            /// A stale enumerator still throws on its next MoveNext.
            /// </summary>
            public virtual void Reset()
            {
                m_index = -1;
            }

            /// <summary>
            /// Throws InvalidOperationException in three cases: before the first MoveNext (index
            /// -1), past the end (index at or above the snapshot count), or when the collection is
            /// dirty or its generation has moved on. Otherwise it returns collection[index].
            /// </summary>
            private object GetCurrent()
            {
                const bool bTrue = true;
                int index = m_index;
                if (index >= 0 && index < m_count)
                {
                    Collection collection = m_collection;
                    if (collection.m_dirty != bTrue && collection.m_generation == m_generation)
                    {
                        object returnValue = collection[index];
                        GC.KeepAlive(this);
                        return returnValue;
                    }
                }
                throw new global::System.InvalidOperationException();
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            /// <summary>
            /// There is nothing to release. This method exists because IEnumerator&lt;object&gt;
            /// extends IDisposable, and it keeps the same call shape as the outer class's Dispose.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }

    }

}
