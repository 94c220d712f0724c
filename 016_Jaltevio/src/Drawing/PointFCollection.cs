/*
 * Wraps an unmanaged object as a .NET collection of PointF values that raises change events. The
 * constructor allocates a 160-byte native proxy and builds it through Module1 with this instance
 * and the unmanaged object. It then stores the resulting pointer in a PointFCollectionHandle,
 * which the event accessors and GetProxy read back through m_proxy. Each event keeps its handlers
 * in a lazily created WeakMulticastDelegate and calls a Module1 hook only when that list turns
 * non-empty or empty again; the raise_ methods pass events on to the handlers. Enumerators take a
 * snapshot of Count and m_generation, and m_dirty together with m_generation makes older
 * enumerators fail after a change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Drawing
{
    public partial class PointFCollection : IPointFCollection, ICollectionEvents, global::System.ICloneable, IProxyContainer, IDisableEvents
    {
        /// <summary>
        /// Owns the pointer to the native proxy; it is created here, so the constructor's
        /// ProxyHandle call finds it already set.
        /// </summary>
        private PointFCollectionHandle m_proxy = new PointFCollectionHandle();

        /// <summary>
        /// While true, every live enumerator throws; the next GetEnumerator or GetUntypedEnumerator
        /// call clears it and bumps m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Version stamp that each Enumerator captures; a mismatch at MoveNext or Current throws
        /// InvalidOperationException.
        /// </summary>
        private int m_generation;

        /// <summary>
        /// Handler lists for the eight events below; each one is created on first use by its Get
        /// method.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;

        private WeakMulticastDelegate m_ItemAdded;

        private WeakMulticastDelegate m_ItemChanging;

        private WeakMulticastDelegate m_ItemChanged;

        private WeakMulticastDelegate m_ItemRemoving;

        private WeakMulticastDelegate m_ItemRemoved;

        private WeakMulticastDelegate m_Clearing;

        private WeakMulticastDelegate m_Cleared;

        internal unsafe PointFCollection(Jaltevio.System.Template.NativeStub08* unmanagedObject)
        {
            m_dirty = false;
            // Raw 160-byte block for the native proxy; Module1.bbqi builds it in place and returns
            // the handle to store.
            NativeTemplateRecord11* p = (NativeTemplateRecord11*)Module1.@new(160uL);
            // Stays false if bbqi throws, so the finally block frees the 160-byte block instead of
            // keeping it.
            bool constructed = false;
            NativeTemplateRecord11* handle;
            try
            {
                if (p != null)
                {
                    handle = Module1.bbqi(p, this, unmanagedObject, (byte)1);
                }
                else
                {
                    // A failed allocation leaves a null handle, which is then stored as is.
                    handle = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(p, 160uL);
                }
            }
            // Publishes the pointer through ProxyHandle, which returns the m_proxy made by the
            // field initializer.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)handle;
            GC.KeepAlive(this);
        }

        public virtual void CopyTo(PointF[] _array, int arrayIndex)
        {
            if (_array == null)
            {
                throw new ArgumentNullException();
            }
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            int lastIndex = _array.Length - 1;
            int position = arrayIndex;
            IEnumerator<PointF> enumerator = GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    PointF current = enumerator.Current;
                    // Bounds are checked per element rather than up front, so elements copied
                    // before an overflow stay written. Example: an array of length 5, arrayIndex 3
                    // and three items fills positions 3 and 4; the third item hits position 5 > 4,
                    // and ArgumentException is thrown. An empty collection never throws here, even
                    // when arrayIndex is past the end.
                    if (position > lastIndex)
                    {
                        throw new ArgumentException();
                    }
                    _array[position++] = current;
                }
            }
            finally
            {
                // Disposes the enumerator even when the copy throws midway.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            GC.KeepAlive(this);
        }

        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Always reports a writable collection.
                return false;
            }
        }

        public virtual IEnumerator<PointF> GetEnumerator()
        {
            // Consumes a pending dirty flag. Bumping the generation and clearing the flag means
            // enumerators made before the change keep failing on the generation check, while the
            // new one starts clean. Example: enumerator A captures generation 0, the flag is set,
            // and this call raises it to 1, so A.MoveNext sees 1 != 0 and throws.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Same generation bookkeeping as the typed GetEnumerator, so both paths invalidate
            // older enumerators alike.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration goes through GetUntypedEnumerator and its dirty-flag
            // handling.
            return GetUntypedEnumerator();
        }

        private WeakMulticastDelegate GetItemAdding()
        {
            // Created lazily, so subscriptions and raises never see a null list.
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }

        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // The list's bool conversion is read before Add. Module1.bbqh runs only on the
                // false-to-true transition, so it is called once for the first subscription, not
                // once per handler.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Add(value);
                if (!hadHandlers)
                {
                    // Raw pointer taken from the handle; the KeepAlive calls keep this, and so
                    // m_proxy, reachable while the pointer is in use.
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqh(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // Captured before Remove. bbqg runs only when the bool conversion goes from true
                // to false, which pairs it with the bbqh call in add.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Remove(value);
                if (hadHandlers == expected && !GetItemAdding())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqg(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // Handlers receive sender and e packed as a two-element argument array.
            GetItemAdding().Invoke(new object[2] { sender, e });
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

        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                // Same transition pattern as ItemAdding: bbqf on the first subscription and bbqe
                // when the last handler is removed.
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqf(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Remove(value);
                if (hadHandlers == expected && !GetItemAdded())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqe(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[2] { sender, e });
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

        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                // ItemChanging pairs bbpz on the first subscription with bbpy on the last removal.
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbpz(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Remove(value);
                if (hadHandlers == expected && !GetItemChanging())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbpy(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[2] { sender, e });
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

        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                // ItemChanged pairs bbpx on the first subscription with bbpw on the last removal.
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbpx(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Remove(value);
                if (hadHandlers == expected && !GetItemChanged())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbpw(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[2] { sender, e });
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

        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                // ItemRemoving pairs bbqd on the first subscription with bbqc on the last removal.
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqd(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (hadHandlers == expected && !GetItemRemoving())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqc(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[2] { sender, e });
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

        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                // ItemRemoved pairs bbqb on the first subscription with bbqa on the last removal.
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqb(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (hadHandlers == expected && !GetItemRemoved())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbqa(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[2] { sender, e });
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

        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                // Clearing pairs bbpv on the first subscription with bbpu on the last removal.
                bool hadHandlers = GetClearing();
                GetClearing().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbpv(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetClearing();
                GetClearing().Remove(value);
                if (hadHandlers == expected && !GetClearing())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbpu(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[2] { sender, e });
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

        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                // Cleared pairs bbpt on the first subscription with bbps on the last removal.
                bool hadHandlers = GetCleared();
                GetCleared().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbpt(p);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetCleared();
                GetCleared().Remove(value);
                if (hadHandlers == expected && !GetCleared())
                {
                    NativeTemplateRecord11* p = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bbps(p);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        internal unsafe NativeTemplateRecord11* GetProxy()
        {
            // Hands the raw proxy pointer to other interop code; KeepAlive keeps this reachable
            // until the pointer has been read.
            NativeTemplateRecord11* result = m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // Recreates an empty handle if the field is null, so callers never get null here.
                if (m_proxy == null)
                {
                    m_proxy = new PointFCollectionHandle();
                }
                return m_proxy;
            }
        }

        static PointFCollection()
        {
            // The static constructor runs before the type's first use, so Library.Initialize is
            // called before any instance is built.
            Library.Initialize();
        }

        /// <summary>
        /// Snapshot enumerator: the item count and generation are fixed at creation, and each step
        /// re-checks the owner's dirty flag and generation.
        /// </summary>
        internal class Enumerator : IEnumerator<PointF>
        {
            /// <summary>
            /// Starts at -1, so the first MoveNext lands on index 0.
            /// </summary>
            private int m_index;

            /// <summary>
            /// Count captured at creation; items beyond this count are not visited.
            /// </summary>
            private int m_count;
            private int m_generation;

            private PointFCollection m_collection;

            public Enumerator(PointFCollection collection)
            {
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            PointF IEnumerator<PointF>.Current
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

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Any pending change or newer generation makes further iteration throw instead of
                // reading stale indices.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                // Incremented before the test, so with m_count 2 the calls return true, true, then
                // false.
                m_index++;
                return m_index < m_count;
            }

            public virtual void Reset()
            {
                // Rewinds only the index; the stored count and generation stay, so a reset
                // enumerator still throws after a generation change.
                m_index = -1;
            }

            private PointF GetCurrent()
            {
                int index = m_index;
                // Valid only between a successful MoveNext and the end, and only while the owner
                // matches the snapshot. Otherwise it throws InvalidOperationException, as it does
                // before the first MoveNext, when the index is -1.
                if (index >= 0 && index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
                {
                    // Reads through the collection's indexer, so Current returns the item held at
                    // access time.
                    PointF current = m_collection[index];
                    GC.KeepAlive(this);
                    return current;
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
