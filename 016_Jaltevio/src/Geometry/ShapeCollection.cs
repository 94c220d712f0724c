/*
 * Wraps a native shape collection behind IShapeCollection, with a native proxy and weak multicast
 * events for item, clear and property changes. The constructor builds the proxy through Module1
 * and stores it in a lazily created ShapeCollectionProxyHandle, which GetProxy reads for each
 * native call. Each event's add and remove accessors switch its native hook on and off as the
 * handler list changes. Enumeration depends on two shared fields, m_dirty and m_generation.
 * GetEnumerator folds a pending change into a new generation, and enumerators made earlier then
 * throw. Disposing clears the proxy handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Geometry
{
    public partial class ShapeCollection : Jaltevio.Geometry.IShapeCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.System.IExtendedPropertiesContainer, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.IDisableEvents, Jaltevio.System.Serialization.Binary.ISerializable, global::System.IDisposable
    {
        /// <summary>
        /// Runs Library.Initialize once, before the first instance is created or any static member
        /// of the type is used.
        /// </summary>
        static ShapeCollection()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Created on first ProxyHandle access and holds the native proxy pointer until Dispose
        /// clears it.
        /// </summary>
        private Jaltevio.Interop.Template.ShapeCollectionProxyHandle m_proxy;
        /// <summary>
        /// While true, every live enumerator throws on MoveNext and Current. GetEnumerator and
        /// GetUntypedEnumerator turn it into a generation bump and clear it.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Copied into each new enumerator, and a later mismatch makes that enumerator throw. Here
        /// it only increases, and only when m_dirty was set.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// One lazily created handler list per event, reached only through the matching Get method.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
        private Jaltevio.System.WeakMulticastDelegate m_Clearing;
        private Jaltevio.System.WeakMulticastDelegate m_Cleared;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        internal unsafe ShapeCollection(Jaltevio_.System.Template.NativeHandle27* unmanagedObject)
        {
            // Starts clear, so the first GetEnumerator call does not bump m_generation.
            this.m_dirty = false;
            Jaltevio.Interop.Template.NativeTemplateRecord03* memory = ((Jaltevio.Interop.Template.NativeTemplateRecord03*)(global::Module1.@new(unchecked((ulong)(160)))));
            bool created = false;
            Jaltevio.Interop.Template.NativeTemplateRecord03* proxy;
            try {
                proxy = ((memory != null) ? global::Module1.bnli(memory, this, unmanagedObject, 1) : null);
                created = true;
            }
            finally {
                if ((created == false)) {
                    global::Module1.delete(((void*)(memory)), unchecked((ulong)(160)));
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies all items into array, starting at array[index]. For example, with Count 3 and
        /// index 2, items 0, 1 and 2 land in array[2], array[3] and array[4].
        /// </summary>
        public virtual void CopyTo(Jaltevio.Geometry.IShapeND[] array, int index)
        {
            int position;
            // Count is read once, so the loop keeps that length even if the collection changes
            // during the copy.
            int count = Count;
            position = 0;
            // With Count 0 nothing is written and neither array nor index is used, so even a null
            // array returns quietly.
            if ((position < count)) {
                int offset = index;
                // Each item comes from the indexer, one read per position. An array too short for
                // index plus Count throws IndexOutOfRangeException at the first slot past its end,
                // with the earlier slots already written.
                do {
                    // The offset is index, so the destination is position + index.
                    array[(offset + position)] = this[position];
                    position = (position + 1);
                }
                while ((position < count));
            }
        }

        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public virtual IEnumerator<Jaltevio.Geometry.IShapeND> GetEnumerator()
        {
            // A pending change becomes a new generation before the flag is cleared, so enumerators
            // made earlier fail their generation check even though m_dirty is now false. Example:
            // with generation 4 and m_dirty true, the call leaves generation 5 and returns an
            // enumerator holding 5. An older enumerator holding 4 throws on its next MoveNext.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Jaltevio.Geometry.ShapeCollection.Enumerator(this);
        }

        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Repeats the generation step of GetEnumerator, so both routes give enumerators with
            // the same checks.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Jaltevio.Geometry.ShapeCollection.Enumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic IEnumerable route goes through GetUntypedEnumerator and so also
            // bumps the generation when m_dirty is set.
            return this.GetUntypedEnumerator();
        }

        private Jaltevio.System.WeakMulticastDelegate GetItemAdding()
        {
            // Creates the handler list on first use, so callers never get null. Raising and
            // removing also come here and may create an empty list.
            if ((this.m_ItemAdding == null)) {
                this.m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_ItemAdding;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            add
            {
                // The list is tested as a bool before Add, and bnlz runs only when that test was
                // false. The proxy pointer is cast to NativeTemplateRecord17* for these
                // collection-event calls.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnlz((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                // bnly runs only when the list tested true before Remove and false after it, so
                // removing from a list that already tested false makes no native call.
                bool hadHandlers = GetItemAdding();
                GetItemAdding().Remove(value);
                if (hadHandlers && !GetItemAdding()) {
                    global::Module1.bnly((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Packs sender and e, in that order, into a two-slot array for Invoke. The Get call
            // guarantees a list even when no handler was ever added.
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetItemAdding().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetItemAdded()
        {
            if ((this.m_ItemAdded == null)) {
                this.m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_ItemAdded;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            add
            {
                // Same switching as ItemAdding: bnlx when the add test was false, and bnlw when a
                // remove turns it from true to false.
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnlx((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemAdded();
                GetItemAdded().Remove(value);
                if (hadHandlers && !GetItemAdded()) {
                    global::Module1.bnlw((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetItemAdded().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetItemChanging()
        {
            if ((this.m_ItemChanging == null)) {
                this.m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_ItemChanging;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            add
            {
                // Same switching: bnlr when the add test was false, and bnlq when a remove turns
                // it from true to false.
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnlr((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemChanging();
                GetItemChanging().Remove(value);
                if (hadHandlers && !GetItemChanging()) {
                    global::Module1.bnlq((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetItemChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetItemChanged()
        {
            if ((this.m_ItemChanged == null)) {
                this.m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_ItemChanged;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            add
            {
                // Same switching: bnlp when the add test was false, and bnlo when a remove turns
                // it from true to false.
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnlp((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemChanged();
                GetItemChanged().Remove(value);
                if (hadHandlers && !GetItemChanged()) {
                    global::Module1.bnlo((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetItemChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
        {
            if ((this.m_ItemRemoving == null)) {
                this.m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_ItemRemoving;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            add
            {
                // Same switching: bnlv when the add test was false, and bnlu when a remove turns
                // it from true to false.
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnlv((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (hadHandlers && !GetItemRemoving()) {
                    global::Module1.bnlu((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetItemRemoving().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
        {
            if ((this.m_ItemRemoved == null)) {
                this.m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_ItemRemoved;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            add
            {
                // Same switching: bnlt when the add test was false, and bnls when a remove turns
                // it from true to false.
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnlt((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (hadHandlers && !GetItemRemoved()) {
                    global::Module1.bnls((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetItemRemoved().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetClearing()
        {
            if ((this.m_Clearing == null)) {
                this.m_Clearing = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_Clearing;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            add
            {
                // Same switching: bnln when the add test was false, and bnlm when a remove turns
                // it from true to false.
                bool hadHandlers = GetClearing();
                GetClearing().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnln((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetClearing();
                GetClearing().Remove(value);
                if (hadHandlers && !GetClearing()) {
                    global::Module1.bnlm((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetClearing().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetCleared()
        {
            if ((this.m_Cleared == null)) {
                this.m_Cleared = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_Cleared;
        }

        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            add
            {
                // Same switching: bnll when the add test was false, and bnlk when a remove turns
                // it from true to false.
                bool hadHandlers = GetCleared();
                GetCleared().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnll((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetCleared();
                GetCleared().Remove(value);
                if (hadHandlers && !GetCleared()) {
                    global::Module1.bnlk((Jaltevio.Interop.Template.NativeTemplateRecord17*)GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetCleared().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if ((this.m_PropertyChanging == null)) {
                this.m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Same switching with bnlf and bnle, except that the proxy pointer is passed
                // uncast as NativeTemplateRecord03*.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnlf(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers && !GetPropertyChanging()) {
                    global::Module1.bnle(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if ((this.m_PropertyChanged == null)) {
                this.m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same switching with bnld when the add test was false and bnlc when a remove
                // turns it from true to false, again with the uncast pointer.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers) {
                    global::Module1.bnld(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged()) {
                    global::Module1.bnlc(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            this.GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads m_proxy directly rather than through ProxyHandle. The constructor has always
        /// touched ProxyHandle by then, so the field is set.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord03* GetProxy()
        {
            Jaltevio.Interop.Template.NativeTemplateRecord03* ptr;
            ptr = this.m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return ptr;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Creates an empty handle on first access; the constructor fills in its Handle
                // right after.
                if ((this.m_proxy == null)) {
                    this.m_proxy = new Jaltevio.Interop.Template.ShapeCollectionProxyHandle();
                }
                return this.m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            // Clears the handle the same way the disposing path of Dispose does.
            ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path clears the handle; with false nothing runs. The event lists,
            // m_dirty and m_generation are left as they are.
            if (disposing) {
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            // Runs the disposing path and then SuppressFinalize. A second call sets the handle to
            // null again.
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Snapshots Count and m_generation when created and reads items live through the
        /// collection indexer. A set m_dirty or a changed generation on the collection makes
        /// MoveNext and Current throw InvalidOperationException.
        /// </summary>
        internal class Enumerator : IEnumerator<Jaltevio.Geometry.IShapeND>
        {
            private int m_index;
            private int m_count;
            private int m_generation;
            private Jaltevio.Geometry.ShapeCollection m_collection;

            public Enumerator(Jaltevio.Geometry.ShapeCollection collection)
            {
                // -1 means before the first item, so Current throws until MoveNext has run once.
                this.m_index = (-1);
                // The count is fixed here, and the walk never reaches an index at or past this
                // snapshot.
                this.m_count = collection.Count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            private Jaltevio.Geometry.IShapeND GetCurrent()
            {
                // Checks the index against the snapshot first, then the collection state, and only
                // then reads collection[index]. Example: with m_count 3, index -1 or 3 throws,
                // while 0 to 2 read the item.
                int index = m_index;
                if (((index < 0)
                            || (index >= m_count))) {
                    throw new global::System.InvalidOperationException();
                }
                Jaltevio.Geometry.ShapeCollection collection = m_collection;
                if (collection.m_dirty || collection.m_generation != m_generation) {
                    throw new global::System.InvalidOperationException();
                }
                Jaltevio.Geometry.IShapeND item = collection[index];
                global::System.GC.KeepAlive(this);
                return item;
            }

            Jaltevio.Geometry.IShapeND IEnumerator<Jaltevio.Geometry.IShapeND>.Current
            {
                get
                {
                    // Both Current routes share GetCurrent, so they throw in exactly the same
                    // cases.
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
                // The collection state is checked before moving, so a change is reported even
                // after the end has been reached.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation) {
                    throw new global::System.InvalidOperationException();
                }
                // The index grows on every call, even past the end. With m_count 2, successive
                // calls return true, true, false, false, leaving m_index at 0, 1, 2, 3.
                int next = (m_index + 1);
                m_index = next;
                return (next < m_count);
            }

            public virtual void Reset()
            {
                // Moves back before the first item but keeps the count and generation snapshot.
                // After a collection change, MoveNext still throws, and a fresh enumerator is
                // needed.
                m_index = (-1);
            }

            public void Dispose()
            {
                // Runs the empty Dispose(bool) and SuppressFinalize; the collection is left as it
                // is.
                Dispose(true);
                global::System.GC.SuppressFinalize(this);
                global::System.GC.KeepAlive(this);
            }
        }
    }
}
