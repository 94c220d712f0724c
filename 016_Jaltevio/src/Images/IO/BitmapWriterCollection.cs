/*
 * Presents a native collection of bitmap writers as a managed collection with indexed access,
 * copying, enumeration and eight change events. Each event keeps its handlers in a lazily created
 * weak multicast delegate and calls a native Module1 function on the proxy when its first handler
 * is added, and a paired one when its last is removed. Enumerators snapshot the item count and a
 * generation number; a dirty flag and that generation counter make them throw once the collection
 * has moved on. The internal constructor builds the native proxy in a 160-byte block, and Dispose
 * drops it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Interop;

namespace Jaltevio.Images.IO {
    public partial class BitmapWriterCollection : IBitmapWriterCollection
        , Jaltevio.System.Collections.ICollectionEvents, Jaltevio.Interop.IProxyContainer, IDisposable {

        /// <summary>
        /// Marks the collection as changed since the last enumerator was handed out; while it is
        /// set, live enumerators throw, and the next GetEnumerator call bumps m_generation and
        /// clears it.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Counts enumeration epochs; each enumerator copies it at creation and throws once it
        /// differs. Example: an enumerator taken at generation 0 fails after the collection is
        /// marked dirty and GetEnumerator raises the counter to 1.
        /// </summary>
        private int m_generation;

        //  Constructors
        static BitmapWriterCollection() {
            // A static constructor runs once before the first instance is created or any static
            // member is used, so the library is initialized before any native proxy is built.
            Library.Initialize();
        }

        internal unsafe BitmapWriterCollection(Jaltevio_.System.Template.NativeCollection* unmanagedObject)
        {
            m_dirty = false;
            // Allocates the 160-byte native block that Module1.bhiv turns into the proxy around
            // this wrapper and the unmanaged collection.
            Jaltevio.Interop.Template.NativeTemplateRecord30* ptr = (Jaltevio.Interop.Template.NativeTemplateRecord30*)Module1.@new(160);
            // constructed becomes true after bhiv returns or when the allocation is null, so the
            // finally deletes the block only if bhiv throws.
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    Jaltevio.Interop.Template.NativeTemplateRecord30* p;

                    p = Module1.bhiv(ptr, this, unmanagedObject, 1);
                    constructed = true;

                    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) p;
                }
                else
                {
                    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) 0;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*) ptr, (ulong)160);
                }
            }
            // Keeps the wrapper reachable until the handle has been stored.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies all items into a starting at a[index]; an empty collection copies nothing.
        /// Example: index 2, Count 3 fills a[2..4] with items 0, 1 and 2.
        /// </summary>
        public virtual void CopyTo(IBitmapWriter[] a, int index)
        {
            // Count is read once and exactly that many items are copied; a destination too small
            // for index + Count throws from the array indexer after the earlier slots are written.
            int i = 0;
            int limit = Count;

            if (i < limit)
            {
                // Shifts the collection index up to the array position, so item i lands in a[i +
                // index].
                int offset = index;
                do
                {
                    a[offset + i] = this[i];
                    i++;
                }
                while (i < limit);
            }
        }

        /// <summary>
        /// Fixed at false; no native call is made.
        /// </summary>
        public virtual bool IsReadOnly => false;

        public virtual IEnumerator<IBitmapWriter> GetEnumerator()
        {
            // A dirty collection starts a new generation here, so every enumerator made before
            // this call fails its generation check; a clean one keeps the current generation and
            // earlier enumerators stay valid.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
        {
            // Same generation step as GetEnumerator, so the typed and untyped paths invalidate old
            // enumerators alike.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// The non-generic interface goes through GetUntypedEnumerator and so shares its dirty-flag
        /// handling.
        /// </summary>
        global::System.Collections.IEnumerator
            global::System.Collections.IEnumerable.GetEnumerator() => GetUntypedEnumerator();

        private unsafe WeakMulticastDelegate m_ItemAdding;

        /// <summary>
        /// Each event's delegate is created on first access, so events without handlers cost no
        /// allocation.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding is null)
                m_ItemAdding = new WeakMulticastDelegate();

            return m_ItemAdding;
        }

        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // The delegate's bool value is captured before the add; bhiu runs only when it was
                // false, hooking the native side once for the first handler. The other seven
                // events follow this pattern with their own function pairs.
                bool hasValue = GetItemAdding();
                GetItemAdding().Add(value);

                if (hasValue is false)
                    Module1.bhiu(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                // bhit runs only when the delegate was true before this removal and false after
                // it, that is when the last handler has gone.
                bool hadValue = GetItemAdding();
                GetItemAdding().Remove(value);

                if (hadValue && !GetItemAdding())
                    Module1.bhit(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // An event with no handlers still gets its delegate created here before it is invoked.
            GetItemAdding().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemAdded;

        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded is null)
                m_ItemAdded = new WeakMulticastDelegate();

            return m_ItemAdded;
        }

        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                // First handler hooks with bhis; bhir unhooks after the last.
                bool hasValue = GetItemAdded();
                GetItemAdded().Add(value);

                if (hasValue is false)
                    Module1.bhis(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadValue = GetItemAdded();
                GetItemAdded().Remove(value);

                if (hadValue && !GetItemAdded())
                    Module1.bhir(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemChanging;

        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging is null)
                m_ItemChanging = new WeakMulticastDelegate();

            return m_ItemChanging;
        }

        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                // First handler hooks with bhim; bhil unhooks after the last.
                bool hasValue = GetItemChanging();
                GetItemChanging().Add(value);

                if (hasValue is false)
                    Module1.bhim(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadValue = GetItemChanging();
                GetItemChanging().Remove(value);

                if (hadValue && !GetItemChanging())
                    Module1.bhil(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemChanged;

        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged is null)
                m_ItemChanged = new WeakMulticastDelegate();

            return m_ItemChanged;
        }

        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                // First handler hooks with bhik; bhij unhooks after the last.
                bool hasValue = GetItemChanged();
                GetItemChanged().Add(value);

                if (hasValue is false)
                    Module1.bhik(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadValue = GetItemChanged();
                GetItemChanged().Remove(value);

                if (hadValue && !GetItemChanged())
                    Module1.bhij(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemRemoving;

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving is null)
                m_ItemRemoving = new WeakMulticastDelegate();

            return m_ItemRemoving;
        }

        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                // First handler hooks with bhiq; bhip unhooks after the last.
                bool hasValue = GetItemRemoving();
                GetItemRemoving().Add(value);

                if (hasValue is false)
                    Module1.bhiq(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadValue = GetItemRemoving();
                GetItemRemoving().Remove(value);

                if (hadValue && !GetItemRemoving())
                    Module1.bhip(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemRemoved;

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved is null)
                m_ItemRemoved = new WeakMulticastDelegate();

            return m_ItemRemoved;
        }

        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                // First handler hooks with bhio; bhin unhooks after the last.
                bool hasValue = GetItemRemoved();
                GetItemRemoved().Add(value);

                if (hasValue is false)
                    Module1.bhio(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadValue = GetItemRemoved();
                GetItemRemoved().Remove(value);

                if (hadValue && !GetItemRemoved())
                    Module1.bhin(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_Clearing;

        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing is null)
                m_Clearing = new WeakMulticastDelegate();

            return m_Clearing;
        }

        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                // First handler hooks with bhii; bhih unhooks after the last.
                bool hasValue = GetClearing();
                GetClearing().Add(value);

                if (hasValue is false)
                    Module1.bhii(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadValue = GetClearing();
                GetClearing().Remove(value);

                if (hadValue && !GetClearing())
                    Module1.bhih(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            GetClearing().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_Cleared;

        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared is null)
                m_Cleared = new WeakMulticastDelegate();

            return m_Cleared;
        }

        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                // First handler hooks with bhig; bhif unhooks after the last.
                bool hasValue = GetCleared();
                GetCleared().Add(value);

                if (hasValue is false)
                    Module1.bhig(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadValue = GetCleared();
                GetCleared().Remove(value);

                if (hadValue && !GetCleared())
                    Module1.bhif(m_proxy.Proxy());
                GC.KeepAlive(this);
            }
        }

        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            GetCleared().Invoke(sender, e);
            GC.KeepAlive(this);
        }

        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord30* GetProxy()
        {
            // Reads the handle as a typed pointer; KeepAlive holds the wrapper until the read is
            // done.
            Jaltevio.Interop.Template.NativeTemplateRecord30* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        Jaltevio.Interop.Template.BitmapWriterCollectionHandle m_proxy;

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // The handle object is created on first access, so the constructor's first write
                // to Handle goes through here.
                if (m_proxy is null)
                    m_proxy = new Jaltevio.Interop.Template.BitmapWriterCollectionHandle();

                return m_proxy;
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path clears the handle; Dispose(false) does nothing here.
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
    }
}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Reinterprets the stored handle as the native record pointer the collection works with.
    /// </summary>
    internal class BitmapWriterCollectionHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord30* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord30*)Handle; }
    }
}

namespace Jaltevio.Images.IO {
    partial class BitmapWriterCollection
        : IDisposable
    {
        /// <summary>
        /// Walks the collection by index over a snapshot of its count, checking the owner's dirty
        /// flag and generation before each step.
        /// </summary>
        internal class Enumerator : IEnumerator<IBitmapWriter>
        {
            int m_index;
            BitmapWriterCollection m_collection;
            int m_count;
            int m_generation;

            public Enumerator(BitmapWriterCollection collection)
            {
                // Starts before the first item, so Current throws until MoveNext has been called
                // once.
                m_index = -1;
                // The count is fixed here, so items added later are not reached; a dirty flag or a
                // new generation stops the walk instead.
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            IBitmapWriter
                IEnumerator<IBitmapWriter>.Current => GetCurrent();

            public virtual object Current => GetCurrent();

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Throws while the owner is dirty or on another generation, otherwise advances.
                // Example: with m_count 2, calls return true, true, then false with m_index at 2.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    throw new InvalidOperationException();

                return ++m_index < m_count;
            }

            public virtual void Reset()
            {
                // Rewinds without rechecking dirty state or generation; the next MoveNext does
                // that check.
                m_index = -1;
            }

            private IBitmapWriter GetCurrent()
            {
                // Returns the item only when the owner is clean, on the same generation, and the
                // index is in [0, m_count); before the first MoveNext (-1) or past the end
                // (m_count) it throws.
                if (m_collection.m_dirty is false && m_collection.m_generation == m_generation)
                {
                    int i = m_index;
                    if (0 <= i && i < m_count)
                    {
                        return m_collection[i];
                    }
                }

                throw new InvalidOperationException();
            }

            /// <summary>
            /// Holds no resources, so there is nothing to release.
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
