/*
 * Wraps a native collection record in a managed collection that offers typed and untyped
 * enumeration, copying and eight change events. The internal constructor allocates and builds the
 * native record and stores its pointer in a lazily created handle, which later native calls read
 * back through Proxy. Each event keeps a weak multicast list. The native side is subscribed when a
 * list's bool value goes from false to true on an add, and unsubscribed when it goes from true to
 * false on a remove. Enumerators snapshot a generation counter and fail once the collection is
 * dirty or the counter moves.
 */
namespace Jaltevio.Windows
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using Jaltevio.Interop;
    using Jaltevio.System;
    using Jaltevio.System.Collections;

    public partial class InputEventCollection: IInputEventCollection, Jaltevio.System.Collections.ICollectionEvents, IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Created lazily by ProxyHandle. The event accessors and GetProxy read this field
        /// directly, so they depend on the constructor having already gone through ProxyHandle.
        /// </summary>
        private Jaltevio.Interop.Template.InputEventCollectionHandle m_proxy;
        /// <summary>
        /// Together with m_generation, this drives enumerator validity: GetEnumerator folds a
        /// pending dirty flag into a generation bump, and each Enumerator compares both against its
        /// snapshot.
        /// </summary>
        private bool m_dirty;
        private int m_generation;
        /// <summary>
        /// There is one weak list per event, each created on first use by its Get method below, so
        /// a null field means that event was never added to, removed from or raised.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
        private Jaltevio.System.WeakMulticastDelegate m_Clearing;
        private Jaltevio.System.WeakMulticastDelegate m_Cleared;

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            add
            {
                // The list's implicit bool value is read before Add. Only when it was false is the
                // native side hooked, so once the value is true, adding further handlers makes no
                // new SubscribeItemAdding call.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Add(value);
                if (!hadHandlers)
                {
                    // The raw pointer is fetched before the first KeepAlive, so this object and
                    // its handle stay reachable until the read is done. The trailing KeepAlive
                    // extends that past the native call.
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                // UnsubscribeItemAdding runs only when the bool value was true before Remove and
                // false after it. A Remove that leaves the value unchanged makes no native call.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Remove(value);
                if (hadHandlers && !GetItemAdding())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same transition-driven pattern as ItemAdding, calling SubscribeItemAdded and
        /// UnsubscribeItemAdded.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            add
            {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Remove(value);
                if (hadHandlers && !GetItemAdded())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same transition-driven pattern as ItemAdding, for the ItemChanging list.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            add
            {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Remove(value);
                if (hadHandlers && !GetItemChanging())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same transition-driven pattern as ItemAdding, for the ItemChanged list.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            add
            {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Remove(value);
                if (hadHandlers && !GetItemChanged())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same transition-driven pattern as ItemAdding, for the ItemRemoving list.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (hadHandlers && !GetItemRemoving())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same transition-driven pattern as ItemAdding, for the ItemRemoved list.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (hadHandlers && !GetItemRemoved())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same transition-driven pattern as ItemAdding, for the Clearing list.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            add
            {
                bool hadHandlers = GetClearing();
                GetClearing().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeClearing(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetClearing();
                GetClearing().Remove(value);
                if (hadHandlers && !GetClearing())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeClearing(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same transition-driven pattern as ItemAdding, for the Cleared list.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            add
            {
                bool hadHandlers = GetCleared();
                GetCleared().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeCleared(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetCleared();
                GetCleared().Remove(value);
                if (hadHandlers && !GetCleared())
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord46* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.UnsubscribeCleared(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Hidden from designers and debuggers. The getter creates an empty handle on first access,
        /// so callers never get null, and the constructor's assignment through it is what makes
        /// m_proxy available to the rest of the class.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.InputEventCollectionHandle();
                }
                return m_proxy;
            }
        }

        /// <summary>
        /// Runs Library.Initialize before the first instance is built, so it precedes the
        /// constructor's Module1 calls.
        /// </summary>
        static InputEventCollection()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Allocates 160 bytes through Module1.@new and builds the native record in place, passing
        /// this, the caller's unmanaged object and a constant.
        /// </summary>
        internal unsafe InputEventCollection(Jaltevio.System.Template.NativeResourceNine* unmanagedObject)
        {
            m_dirty = false;
            // The buffer is freed with an explicit size, so this 160 must equal the size given to
            // delete below.
            Jaltevio.Interop.Template.NativeTemplateRecord46* ptr = (Jaltevio.Interop.Template.NativeTemplateRecord46*)Module1.@new(160ul);
            bool constructed = false;
            Jaltevio.Interop.Template.NativeTemplateRecord46* proxy;
            try
            {
                // A null allocation is not treated as an error: proxy becomes null and the handle
                // ends up holding a null pointer.
                if (ptr != (Jaltevio.Interop.Template.NativeTemplateRecord46*)0)
                {
                    proxy = Module1.ConstructInputEventCollectionRecord(ptr, this, unmanagedObject, 1);
                    constructed = true;
                }
                else
                {
                    proxy = (Jaltevio.Interop.Template.NativeTemplateRecord46*)0L;
                    constructed = true;
                }
            }
            finally
            {
                // constructed stays false only if ConstructInputEventCollectionRecord throws. In
                // that case the raw buffer is deleted before the exception propagates; on success
                // the buffer is kept.
                if (!constructed)
                {
                    Module1.delete((void*)ptr, 160ul);
                }
            }
            // Assigning through ProxyHandle instead of m_proxy creates the handle object first,
            // which the event accessors and GetProxy rely on.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads Count once, then writes each element into a, starting at index. For example, Count
        /// 3 and index 2 fill a[2], a[3] and a[4]. There are no argument checks, so a null array
        /// throws NullReferenceException, and a short one throws IndexOutOfRangeException after the
        /// earlier slots are written.
        /// </summary>
        public virtual void CopyTo(InputEvent[] a, int index)
        {
            int count = Count;
            for (int position = 0; position < count; position++)
            {
                a[position + index] = this[position];
            }
        }

        /// <summary>
        /// Always returns false. The U1 attribute marshals the bool as a single byte.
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
        /// A pending dirty flag becomes a generation bump and is cleared before the enumerator is
        /// made. For example, generation 4 with the flag set becomes generation 5 and clean, so an
        /// older enumerator holding 4 throws on its next MoveNext, while the new one starts valid.
        /// </summary>
        public virtual IEnumerator<InputEvent> GetEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Uses the same generation handling as GetEnumerator, returned as the non-generic
        /// IEnumerator for the explicit IEnumerable implementation.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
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
        /// The first call, from an add, a remove or a raise, creates an empty list, so the
        /// accessors never see null.
        /// </summary>
        private unsafe System.WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new System.WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }

        /// <summary>
        /// Packs sender and e into an object array for the weak list's Invoke. If the list does not
        /// exist yet, it is created empty first and then invoked.
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetItemAdding().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        private unsafe System.WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
            {
                m_ItemAdded = new System.WeakMulticastDelegate();
            }
            return m_ItemAdded;
        }

        [SpecialName]
        public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        private unsafe System.WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
            {
                m_ItemChanging = new System.WeakMulticastDelegate();
            }
            return m_ItemChanging;
        }

        [SpecialName]
        public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        private unsafe System.WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
            {
                m_ItemChanged = new System.WeakMulticastDelegate();
            }
            return m_ItemChanged;
        }

        [SpecialName]
        public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        private unsafe System.WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
            {
                m_ItemRemoving = new System.WeakMulticastDelegate();
            }
            return m_ItemRemoving;
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        private unsafe System.WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
            {
                m_ItemRemoved = new System.WeakMulticastDelegate();
            }
            return m_ItemRemoved;
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        private unsafe System.WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
            {
                m_Clearing = new System.WeakMulticastDelegate();
            }
            return m_Clearing;
        }

        [SpecialName]
        public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        private unsafe System.WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
            {
                m_Cleared = new System.WeakMulticastDelegate();
            }
            return m_Cleared;
        }

        [SpecialName]
        public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[]
    {
      sender,
      e
    });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the raw record pointer. KeepAlive holds this object only until the pointer has
        /// been read, not while the caller uses it.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord46* GetProxy()
        {
            Jaltevio.Interop.Template.NativeTemplateRecord46* result = m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Clears the handle pointer through ProxyHandle, which creates an empty handle first if
        /// none exists.
        /// </summary>
        private unsafe void ReleaseHandle()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Dispose(false) does nothing. The disposing path clears the handle pointer inline, doing
        /// the same steps as ReleaseHandle.
        /// </summary>
        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Clears the handle through Dispose(true), then removes this object from finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A cursor built on snapshots: it records Count and the collection's generation when
        /// created, walks that many positions by index, and rejects any use once the collection is
        /// dirty or its generation has moved on.
        /// </summary>
        internal class Enumerator: IEnumerator<InputEvent>
        {
            /// <summary>
            /// m_index starts at -1, before the first element. m_count is fixed at creation, so a
            /// later change to Count is caught only through the dirty and generation checks.
            /// </summary>
            private int m_index;
            private int m_count;
            private int m_generation;
            private InputEventCollection m_collection;
            InputEvent global::System.Collections.Generic.IEnumerator<InputEvent>.Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <summary>
            /// Both Current properties go through GetCurrent, which does the range and staleness
            /// checks.
            /// </summary>
            public virtual object Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            public Enumerator(InputEventCollection collection)
            {
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Staleness is checked before advancing, so even a MoveNext past the end throws
                // once the collection has changed.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                // The index keeps rising past the end. For example, with m_count 2, successive
                // calls return true, true, false, false, while m_index climbs 0, 1, 2, 3.
                int index = m_index + 1;
                m_index = index;
                return index < m_count;
            }

            /// <summary>
            /// Only the index is rewound. The count and generation snapshots stay as they were, so
            /// a reset enumerator over a changed collection still throws.
            /// </summary>
            public virtual void Reset()
            {
                m_index = -1;
            }

            private InputEvent GetCurrent()
            {
                // Throws InvalidOperationException before the first MoveNext (index -1), past the
                // end, or when the collection is dirty or its generation differs. Otherwise it
                // reads the element through the collection's indexer.
                int index = m_index;
                if (index >= 0 && index < m_count)
                {
                    InputEventCollection collection = m_collection;
                    if (!collection.m_dirty && collection.m_generation == m_generation)
                    {
                        InputEvent result = collection[index];
                        GC.KeepAlive(this);
                        return result;
                    }
                }
                throw new InvalidOperationException();
            }

            /// <summary>
            /// Does nothing; the enumerator's only fields are indices, the snapshots and the
            /// collection reference.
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
        }
    }
}
