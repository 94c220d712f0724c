/*
 * Wraps a native object behind a proxy pointer and exposes it as a collection of IShapeSet items
 * with eight collection-change events. The constructor allocates and builds the native proxy and
 * stores it in a lazily created ShapeSetProxyHandle, which every later event subscription reads
 * through m_proxy. Each event keeps its handlers in a WeakMulticastDelegate created on first use;
 * the first subscription and the last unsubscription each make one Module1 call on the proxy, and
 * the raise_ methods pass sender and arguments to the handlers. Enumeration relies on m_dirty and
 * m_generation, shared with the nested Enumerator, to invalidate earlier enumerators, and Dispose
 * clears the proxy handle.
 */
namespace Jaltevio.Geometry
{
    public partial class ShapeSetCollection : IShapeSetCollection, global::Jaltevio.System.Collections.ICollectionEvents, global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Created on the first ProxyHandle access, which the constructor performs; the event
        /// accessors and GetProxy dereference this field directly with no null check.
        /// </summary>
        private global::Jaltevio.Interop.Template.ShapeSetProxyHandle m_proxy;

        /// <summary>
        /// Read by every Enumerator on each step, and while it is true all outstanding enumerators
        /// throw; in this class only the constructor and the GetEnumerator methods set it, and they
        /// set it to false.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Raised by the GetEnumerator methods only when m_dirty was set, and compared by each
        /// enumerator against its captured copy. Example: an enumerator taken at generation 3 keeps
        /// failing after the dirty collection is enumerated anew and this becomes 4, even though
        /// m_dirty is false again.
        /// </summary>
        private int m_generation;

        /// <summary>
        /// One handler list per event; each is created on first use by its Get method, so a null
        /// field only means that event has never been subscribed or raised.
        /// </summary>
        private global::Jaltevio.System.WeakMulticastDelegate m_ItemAdding;

        private global::Jaltevio.System.WeakMulticastDelegate m_ItemAdded;

        private global::Jaltevio.System.WeakMulticastDelegate m_ItemChanging;

        private global::Jaltevio.System.WeakMulticastDelegate m_ItemChanged;

        private global::Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;

        private global::Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;

        private global::Jaltevio.System.WeakMulticastDelegate m_Clearing;

        private global::Jaltevio.System.WeakMulticastDelegate m_Cleared;

        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used, so Library.Initialize always precedes the native calls in the constructor.
        /// </summary>
        static ShapeSetCollection()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Allocates 160 bytes through Module1.@new and builds the native proxy in that memory with
        /// Module1.bnrw. It passes this object, the incoming unmanaged object and 1, and the
        /// resulting pointer becomes ProxyHandle.Handle.
        /// </summary>
        internal unsafe ShapeSetCollection(global::Jaltevio_.System.Template.NativeHandle31* unmanagedObject)
        {
            m_dirty = false;
            var memory = (global::Jaltevio.Interop.Template.NativeTemplateRecord19*)Module1.@new(160ul);
            // constructed turns true only after bnrw returns, so the finally block frees the 160
            // bytes only when bnrw threw, and the exception still propagates. On success the
            // memory is not freed here.
            var constructed = false;
            global::Jaltevio.Interop.Template.NativeTemplateRecord19* proxy;
            try
            {
                // If the allocation returned null, bnrw is skipped and the handle ends up null.
                proxy = memory != null ? Module1.bnrw(memory, this, unmanagedObject, 1) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed) { Module1.delete((void*)memory, 160ul); }
            }
            // Going through ProxyHandle rather than m_proxy creates the handle wrapper here, which
            // every later event accessor depends on.
            ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)proxy;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies all items into array starting at slot index; earlier slots are not written.
        /// </summary>
        public virtual void CopyTo(IShapeSet[] array, int index)
        {
            // Count is read once. A null array is only touched when the count is above zero, so it
            // throws NullReferenceException only then, and a negative index fails on the first
            // write.
            var count = Count;
            var i = 0;
            // When the collection is empty, nothing is copied and no exception is thrown.
            if (i < count)
            {
                // Item k lands in array[index + k].
                var offset = index;
                do
                {
                    // An array shorter than index + Count throws IndexOutOfRangeException partway,
                    // leaving the earlier slots already filled.
                    array[offset + i] = this[i];
                    i++;
                }
                while (i < count);
            }
        }

        public virtual bool IsReadOnly
        {
            get => false;
        }

        /// <summary>
        /// Each new enumeration clears m_dirty; m_generation keeps earlier enumerators invalid after a change.
        /// </summary>
        public virtual global::System.Collections.Generic.IEnumerator<IShapeSet> GetEnumerator()
        {
            // The counter is raised before the flag is cleared; without the raise, clearing
            // m_dirty would make enumerators from before the change valid again.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Repeats the same invalidation steps as GetEnumerator, so the non-generic IEnumerable
        /// path below gets identical checks.
        /// </summary>
        public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetUntypedEnumerator();
        }

        /// <summary>
        /// Lazily creates the ItemAdding list. raise_ItemAdding also goes through here, so raising
        /// with no subscribers still allocates an empty list before invoking it.
        /// </summary>
        private global::Jaltevio.System.WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null) { m_ItemAdding = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_ItemAdding;
        }

        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            add
            {
                var hadHandlers = false;
                // Takes the list's explicit bool conversion before the add. Module1.bnrv is called
                // on the proxy only when that was false, and while it stays true further adds make
                // no native call.
                hadHandlers = (bool)GetItemAdding();
                GetItemAdding().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrv(proxy);
                }
                // Keeps this reachable until after the native call, so the object holding the
                // proxy pointer cannot be collected while native code is using it.
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetItemAdding();
                GetItemAdding().Remove(value);
                // bnru runs only when this remove changes the list's bool conversion from true to
                // false; removing an unknown handler, or one of several, makes no native call.
                if (hadHandlers == subscribed && (bool)GetItemAdding() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnru(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdding(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Builds a fresh two-slot array {sender, e} on every raise and hands it to the list's
            // Invoke; sender and e are passed through unchecked.
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdding().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null) { m_ItemAdded = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_ItemAdded;
        }

        /// <summary>
        /// Same pattern as ItemAdding, with Module1.bnrt on the first add and bnrs on the last
        /// remove.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetItemAdded();
                GetItemAdded().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrt(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetItemAdded();
                GetItemAdded().Remove(value);
                if (hadHandlers == subscribed && (bool)GetItemAdded() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrs(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdded(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdded().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null) { m_ItemChanging = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_ItemChanging;
        }

        /// <summary>
        /// Same pattern, with bnrn on the first add and bnrm on the last remove.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetItemChanging();
                GetItemChanging().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrn(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetItemChanging();
                GetItemChanging().Remove(value);
                if (hadHandlers == subscribed && (bool)GetItemChanging() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrm(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanging(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null) { m_ItemChanged = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_ItemChanged;
        }

        /// <summary>
        /// Same pattern, with bnrl on the first add and bnrk on the last remove.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetItemChanged();
                GetItemChanged().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrl(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetItemChanged();
                GetItemChanged().Remove(value);
                if (hadHandlers == subscribed && (bool)GetItemChanged() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrk(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanged(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null) { m_ItemRemoving = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_ItemRemoving;
        }

        /// <summary>
        /// Same pattern, with bnrr on the first add and bnrq on the last remove.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetItemRemoving();
                GetItemRemoving().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrr(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (hadHandlers == subscribed && (bool)GetItemRemoving() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrq(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoving(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoving().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null) { m_ItemRemoved = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_ItemRemoved;
        }

        /// <summary>
        /// Same pattern, with bnrp on the first add and bnro on the last remove.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetItemRemoved();
                GetItemRemoved().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrp(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (hadHandlers == subscribed && (bool)GetItemRemoved() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnro(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoved(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoved().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null) { m_Clearing = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_Clearing;
        }

        /// <summary>
        /// Same pattern, with bnrj on the first add and bnri on the last remove.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetClearing();
                GetClearing().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrj(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetClearing();
                GetClearing().Remove(value);
                if (hadHandlers == subscribed && (bool)GetClearing() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnri(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Clearing(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetClearing().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private global::Jaltevio.System.WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null) { m_Cleared = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_Cleared;
        }

        /// <summary>
        /// Same pattern, with bnrh on the first add and bnrg on the last remove.
        /// </summary>
        public virtual unsafe event global::Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetCleared();
                GetCleared().Add(value);
                if (hadHandlers == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrh(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetCleared();
                GetCleared().Remove(value);
                if (hadHandlers == subscribed && (bool)GetCleared() == false)
                {
                    var proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bnrg(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Cleared(object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetCleared().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the raw proxy pointer read from m_proxy without a null check; the KeepAlive
        /// keeps this alive until the pointer has been read.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord19* GetProxy()
        {
            var proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }
        /// <summary>
        /// Creates the handle wrapper on first access. The attributes hide it from property grids
        /// and the debugger.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null) { m_proxy = new global::Jaltevio.Interop.Template.ShapeSetProxyHandle(); }
                return m_proxy;
            }
        }

        /// <summary>
        /// Clears the handle exactly as Dispose(true) does, but without going through Dispose.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path clears the handle, and Dispose(false) does nothing; a repeated
        /// call just assigns null again.
        /// </summary>
        protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// SuppressFinalize follows Dispose(true) so the runtime skips finalizing an object whose
        /// handle has already been cleared.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
