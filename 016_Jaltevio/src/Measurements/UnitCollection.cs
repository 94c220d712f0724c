/*
 * Wraps a native unit collection. The constructor builds a native proxy and stores it in a lazily
 * created CollectionProxyHandle2. Each of the eight collection events keeps its own
 * WeakMulticastDelegate list. A list hooks its native counterpart when its bool value turns true
 * and unhooks it when the value turns false. Enumeration relies on a snapshot of Count and a
 * generation number: GetEnumerator folds a set m_dirty flag into a new generation, and the nested
 * Enumerator throws once the collection is dirty or its generation has moved on. Disposing clears
 * the proxy handle.
 */
namespace Jaltevio.Measurements
{
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    public partial class UnitCollection : IUnitCollection, ICollectionEvents, IProxyContainer, IDisposable
    {
        /// <summary>
        /// Only the ProxyHandle getter creates this field. GetProxy and every event accessor read
        /// it directly and depend on the constructor having gone through ProxyHandle.
        /// </summary>
        private CollectionProxyHandle2 m_proxy;
        /// <summary>
        /// While this is true, open enumerators throw from MoveNext and Current. The next
        /// GetEnumerator or GetUntypedEnumerator clears it and bumps m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Each enumerator copies this value when it is created and compares it on every step. A
        /// bump invalidates each enumerator made before it.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// Each of the eight lists starts null and is created by its Get accessor on the first add,
        /// remove or raise.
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
        /// Library.Initialize runs once, before the first instance is built or any static member is
        /// used.
        /// </summary>
        static UnitCollection()
        {
            Library.Initialize();
        }

        internal unsafe UnitCollection(Jaltevio_.System.Template.NativeUnitCollection* unmanagedObject)
        {
            // Starting clean means the first GetEnumerator call does not bump the generation.
            this.m_dirty = false;
            // The proxy is built inside a 160-byte block from Module1.@new. If the allocation
            // returns null, proxy stays null and a null Handle is stored.
            NativeTemplateRecord36* state = (NativeTemplateRecord36*)Module1.@new(160uL);
            bool constructed = false;
            NativeTemplateRecord36* proxy;
            try
            {
                proxy = (state != null) ? Module1.CreateUnitCollectionProxy(state, this, unmanagedObject, 1) : null;
                constructed = true;
            }
            finally
            {
                // The block is freed with the same size only when CreateUnitCollectionProxy threw.
                // The exception then propagates and the handle is never set.
                if (!constructed)
                {
                    Module1.delete((void*)state, 160uL);
                }
            }
            // The ProxyHandle getter creates m_proxy here, and the later direct reads of the field
            // rely on it.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// All items are written starting at array[index], so array[index + i] receives
        /// this[i]. For example, with Count 5 and index 2, array[2..6] receives items 0..4.
        /// </summary>
        public virtual void CopyTo(IUnit[] array, int index)
        {
            int i;
            // Count is read once before the loop, and each item is then fetched through the
            // indexer.
            int count = this.Count;
            // A negative index would write array[negative]; the array must have room for Count
            // items from index onward.
            for (i = 0; i < count; i++)
            {
                array[(index + i)] = this[i];
            }
        }

        public virtual bool IsReadOnly
        {
            // This is always false, so the collection reports itself as writable.
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                false;
        }

        public virtual IEnumerator<IUnit> GetEnumerator()
        {
            // For example, if m_generation is 3 and m_dirty is true, the generation becomes 4 and
            // m_dirty becomes false. An older enumerator holding 3 then throws on its next
            // MoveNext, while the new one holds 4. With m_dirty false, the generation stays the
            // same and older enumerators remain usable.
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new UnitCollection.Enumerator(this);
        }

        public virtual IEnumerator GetUntypedEnumerator()
        {
            // This applies the same generation step as GetEnumerator, so typed and untyped
            // enumerators share one generation count.
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new UnitCollection.Enumerator(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path also goes through GetUntypedEnumerator and so takes the
        /// same generation step.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => 
            this.GetUntypedEnumerator();

        private WeakMulticastDelegate GetItemAdding() => 
            ((this.m_ItemAdding == null) ? (this.m_ItemAdding = new WeakMulticastDelegate()) : this.m_ItemAdding);

        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // The list is converted to bool before the add. A false value means this is the
                // first subscriber, so ConnectItemAdding is called once and later adds skip it.
                bool hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Remove(value);
                // The native hook is dropped only when the list's bool value goes from true to
                // false. Removing an unknown handler, or removing from a list that was already
                // false, leaves the hook as it is.
                if ((hadHandlers == expected) && !this.GetItemAdding())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // Handlers receive (sender, e) as an object array. Raising with no subscribers first
            // creates the list.
            object[] args = new object[] { sender, e };
            this.GetItemAdding().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemAdded() => 
            ((this.m_ItemAdded == null) ? (this.m_ItemAdded = new WeakMulticastDelegate()) : this.m_ItemAdded);

        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                // ItemAdded follows the same first-subscriber rule, connecting the native
                // ItemAdded hook.
                bool hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Remove(value);
                // The ItemAdded hook is disconnected only on the true-to-false step of the list's
                // bool value.
                if ((hadHandlers == expected) && !this.GetItemAdded())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            // The arguments are packed as (sender, e) for the list's Invoke, just as for the other
            // events.
            object[] args = new object[] { sender, e };
            this.GetItemAdded().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanging() => 
            ((this.m_ItemChanging == null) ? (this.m_ItemChanging = new WeakMulticastDelegate()) : this.m_ItemChanging);

        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                // ItemChanging connects its native hook only when the list's bool value was false
                // before this add.
                bool hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Remove(value);
                // The ItemChanging hook is dropped only when removing this handler turns the
                // list's bool value from true to false.
                if ((hadHandlers == expected) && !this.GetItemChanging())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            // Raising ItemChanging with no subscribers creates the list before invoking it.
            object[] args = new object[] { sender, e };
            this.GetItemChanging().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemChanged() => 
            ((this.m_ItemChanged == null) ? (this.m_ItemChanged = new WeakMulticastDelegate()) : this.m_ItemChanged);

        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                // ItemChanged connects ConnectItemChanged on the first subscriber only, so
                // repeated adds make no further native calls.
                bool hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Remove(value);
                // The ItemChanged hook is disconnected only on the true-to-false step, never on a
                // remove that leaves the value unchanged.
                if ((hadHandlers == expected) && !this.GetItemChanged())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[] { sender, e };
            this.GetItemChanged().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoving() => 
            ((this.m_ItemRemoving == null) ? (this.m_ItemRemoving = new WeakMulticastDelegate()) : this.m_ItemRemoving);

        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                // ItemRemoving connects its native hook once, when the list was false before the
                // add.
                bool hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Remove(value);
                // The ItemRemoving hook is dropped only when the last effective remove turns the
                // list's bool value false.
                if ((hadHandlers == expected) && !this.GetItemRemoving())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[] { sender, e };
            this.GetItemRemoving().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetItemRemoved() => 
            ((this.m_ItemRemoved == null) ? (this.m_ItemRemoved = new WeakMulticastDelegate()) : this.m_ItemRemoved);

        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                // ItemRemoved follows the same first-subscriber rule through ConnectItemRemoved.
                bool hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Remove(value);
                // The ItemRemoved hook is disconnected only on the true-to-false step of the
                // list's bool value.
                if ((hadHandlers == expected) && !this.GetItemRemoved())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[] { sender, e };
            this.GetItemRemoved().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetClearing() => 
            ((this.m_Clearing == null) ? (this.m_Clearing = new WeakMulticastDelegate()) : this.m_Clearing);

        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                // Clearing connects ConnectClearing only when the list was false before this add.
                bool hadHandlers = this.GetClearing();
                this.GetClearing().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectClearing(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetClearing();
                this.GetClearing().Remove(value);
                // The Clearing hook is dropped only when this remove turns the list's bool value
                // from true to false.
                if ((hadHandlers == expected) && !this.GetClearing())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectClearing(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[] { sender, e };
            this.GetClearing().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetCleared() => 
            ((this.m_Cleared == null) ? (this.m_Cleared = new WeakMulticastDelegate()) : this.m_Cleared);

        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                // Cleared connects its native hook on the first subscriber, judged by the list's
                // bool value before the add.
                bool hadHandlers = this.GetCleared();
                this.GetCleared().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectCleared(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetCleared();
                this.GetCleared().Remove(value);
                // The Cleared hook is disconnected only on the true-to-false step.
                if ((hadHandlers == expected) && !this.GetCleared())
                {
                    NativeTemplateRecord36* proxy = (NativeTemplateRecord36*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectCleared(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[] { sender, e };
            // Handlers for Cleared receive (sender, e) in an object array, and the list is created
            // first if needed.
            this.GetCleared().Invoke(args);
            GC.KeepAlive(this);
        }

        internal unsafe NativeTemplateRecord36* GetProxy()
        {
            // This reads the field directly and relies on the constructor having created it
            // through ProxyHandle.
            NativeTemplateRecord36* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true), Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // The first read, made by the constructor, creates the handle; later reads return
                // the same instance.
                if (this.m_proxy == null)
                {
                    this.m_proxy = new CollectionProxyHandle2();
                }
                return this.m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            // This has the same effect as Dispose(true): it sets Handle to null through the
            // getter.
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path clears the handle; Dispose(false) does nothing.
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize runs after the handle has been cleared.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Walks the collection by index through its indexer, checked against Count and
        /// m_generation as they were at construction. It holds no copy of the items.
        /// </summary>
        internal class Enumerator : IEnumerator<IUnit>
        {
            private int m_index;
            private int m_count;
            private int m_generation;
            private UnitCollection m_collection;

            public Enumerator(UnitCollection collection)
            {
                // The index starts before the first item, so Current throws until MoveNext has
                // been called.
                this.m_index = -1;
                // Count is fixed at this point, so later size changes are not seen by this
                // enumerator.
                this.m_count = collection.Count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }

            IUnit IEnumerator<IUnit>.Current =>
                this.GetCurrent();

            public virtual object Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // The check comes before the index advances, so a dirty collection or a newer
                // generation throws even when the enumerator is already past the end.
                if (this.m_collection.m_dirty || this.m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                // The index keeps growing past m_count on repeated calls. For example, with a
                // count of 2, successive calls return true, true, false, false while m_index
                // becomes 0, 1, 2, 3.
                this.m_index++;
                return (this.m_index < this.m_count);
            }

            public virtual void Reset()
            {
                // Only the index is rewound; the captured count and generation stay. If the
                // collection has moved to a newer generation, the next MoveNext still throws.
                this.m_index = -1;
            }

            private IUnit GetCurrent()
            {
                bool dirty = true;
                int index = this.m_index;
                UnitCollection m_collection = this.m_collection;
                // An index outside 0 to m_count - 1, meaning before the first MoveNext or after it
                // returned false, throws InvalidOperationException.
                if ((index >= 0) && (index < this.m_count))
                {
                    // dirty is a local set to true, so this test means the collection is not
                    // dirty. Together with a matching generation, the item is then read through
                    // the indexer.
                    if (m_collection.m_dirty != dirty && m_collection.m_generation == m_generation)
                    {
                        IUnit unitAtIndex = m_collection[index];
                        GC.KeepAlive(this);
                        return unitAtIndex;
                    }
                    throw new InvalidOperationException();
                }
                throw new InvalidOperationException();
            }

            /// <summary>
            /// There is nothing to release, since the enumerator holds only a collection reference
            /// and counters.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }
    }
}
