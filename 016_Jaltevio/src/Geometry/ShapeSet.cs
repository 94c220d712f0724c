/*
 * Managed wrapper for a native shape set. The constructor allocates a native proxy block, binds it
 * to an existing unmanaged object and stores it in a SafeProxyHandle, which GetProxy later reads.
 * Each event keeps its handlers in a lazily created WeakMulticastDelegate. The native event is
 * hooked through Module1 on the first add and unhooked when the last handler goes, while the
 * raise_ methods pass sender and arguments to those handlers. Enumeration is guarded by the shared
 * m_dirty flag and m_generation counter, which GetEnumerator advances and every Enumerator checks.
 * Dispose clears the proxy handle before the base Component disposal.
 */
#pragma warning disable


namespace Jaltevio.Geometry
{


    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.ExceptionServices;
    using global::System.Security;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Composition;
    using Jaltevio;
    using Jaltevio.System;
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;
    using Jaltevio.Windows;
    using Jaltevio.Drawing;





    [PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
    [PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Centers", 2)]
    [PropertyPage("Jaltevio.Drawing.TextPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Texts", 3)]
    [PropertyPage("Jaltevio.Drawing.ArrowPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Arrows", 4)]
    [PropertyPage("Jaltevio.Drawing.PointPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Points", 5)]
    [PropertyPage("Jaltevio.Drawing.EllipsePropertiesView, Jaltevio.UI.1", "SpatialAttribute.Ellipses", 6)]
    public partial class ShapeSet : global::System.ComponentModel.Component, IShapeSet, Jaltevio.Drawing.IDrawable, Jaltevio.System.IExtendedPropertiesContainer, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.System.IPropertyChangeEvents, global::System.ICloneable, Jaltevio.Interop.IProxyContainer, Jaltevio.System.Serialization.Binary.ISerializable, Jaltevio.System.IDisableEvents, Jaltevio.Windows.IViewable
    {


        #region Type Members



        // Type Initializer
        static ShapeSet()
        {
            // A static constructor runs before the first instance is created or any static member
            // is used, so the library is initialized before the instance constructor makes its
            // native calls.
            Library.Initialize();
        }








        #endregion
        #region Instance Members



        // IList Implementation
        public virtual void CopyTo(IShapeND[] a, int index)
        {
            // Copies every element into the array starting at slot index.
            int end, i;

            // Count is read once, so the loop copies the number of elements present when the call
            // starts.
            end = this.Count;
            i = 0;

            // When the set is empty nothing is copied and no exception is thrown.
            if (i < end)
            {
                // The offset shifts each source position forward to the array position, so with
                // index 2 and Count 3 the elements 0, 1 and 2 land in a[2], a[3] and a[4].
                int offset = index;

                // A do-while is enough here because the enclosing check has already ensured that
                // there is at least one element.
                do
                {
                    // The array must hold at least index plus Count slots, or the array indexer
                    // throws partway through with some slots already written.
                    a[i + offset] = this[i];
                    i = i + 1;
                }
                while (i < end);
            }
        }

        /// <summary>
        /// Always false, so callers see the set as writable; the return value is marshalled as a
        /// single byte.
        /// </summary>
        public virtual Boolean IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return false; }
        }

        /// <summary>
        /// Starting an enumeration advances m_generation if the set is dirty and then clears the
        /// flag, so the new Enumerator records a generation that older enumerators no longer match.
        /// Example: enumerator A is created at generation 0 and the set becomes dirty. A later call
        /// moves the generation to 1 and clears m_dirty. A's next MoveNext then throws because 1
        /// differs from 0.
        /// </summary>
        public virtual IEnumerator<IShapeND> GetEnumerator()
        {
            if (m_dirty)
                m_generation++;
            // The flag is cleared after the increment, so the new enumerator passes the dirty
            // check in MoveNext and GetCurrent.
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Uses the same dirty-flag handling as the generic GetEnumerator and returns the same
        /// Enumerator type through the non-generic interface, so both paths invalidate older
        /// enumerators in the same way.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// The non-generic IEnumerable.GetEnumerator goes through GetUntypedEnumerator, so
        /// overriding that virtual method also changes what a non-generic foreach sees.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetUntypedEnumerator();
        }

        /// <summary>
        /// Forward-only cursor that reads items by index through the set's indexer. It refuses to
        /// move or read once the set is marked dirty, or once the set's generation differs from the
        /// one captured at construction.
        /// </summary>
        internal class Enumerator : IEnumerator<IShapeND>
        {
            /// <summary>
            /// Starts at -1 so that the first MoveNext lands on element 0.
            /// </summary>
            private int m_index;
            /// <summary>
            /// Count taken at creation; MoveNext and GetCurrent bound the walk by this value rather
            /// than by the live Count.
            /// </summary>
            private int m_count;
            /// <summary>
            /// Generation captured at creation and compared with the set's current m_generation on
            /// every move and every read.
            /// </summary>
            private int m_generation;
            private ShapeSet m_collection;

            public Enumerator(ShapeSet collection)
            {
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            IShapeND IEnumerator<IShapeND>.Current { get { return GetCurrent(); } }

            public virtual Object Current { get { return GetCurrent(); } }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual Boolean MoveNext()
            {
                Boolean value;
                Int32 index;
                Int32 count;

                // The validity check comes before the cursor advances, so a call on an invalidated
                // enumerator throws without changing m_index.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    throw new InvalidOperationException();

                // The cursor moves before the bound check. With m_count 2, the calls see index 0
                // and 1 as true and index 2 as false; further calls keep incrementing and keep
                // returning false.
                index = ++m_index;
                count = m_count;
                value = index < count;

                return value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public virtual void Reset()
            {
                // Only the position is rewound; the captured count and generation stay, so after
                // Reset an enumerator over a set whose generation has moved still throws on the
                // next MoveNext.
                m_index = -1;
            }

            /// <summary>
            /// Returns the element at the cursor only when the index is between 0 and m_count minus
            /// 1 and the set is neither dirty nor at another generation. Before the first MoveNext,
            /// past the end, or after invalidation, it throws InvalidOperationException.
            /// </summary>
            private IShapeND GetCurrent()
            {
                ShapeSet collection;

                collection = m_collection;

                int index = m_index;

                if (index >= 0 && index < m_count)
                {
                    if (collection.m_dirty == false && collection.m_generation == m_generation)
                    {
                        IShapeND value = collection[index];
                        // Keeps the enumerator reachable until the indexer call has returned.
                        GC.KeepAlive(this);
                        return value;
                    }
                }

                throw new InvalidOperationException();
            }

            /// <summary>
            /// The enumerator holds nothing that needs releasing, so this overload is empty and is
            /// left for derived enumerators to override.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
            {
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public void Dispose()
            {
                // Follows the usual dispose pattern: call the virtual overload with true, then
                // suppress finalization.
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }



        #endregion























        #region IListEvents Members



        #region ItemAdding



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdding = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetItemAdding()
        {
            // The list is created on first use, whether from add, remove or raise, so a remove or
            // raise before any add works on an empty list instead of a null field.
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            // The list's Boolean conversion is read before the handler is added. When it was
            // false, the native ItemAdding event is hooked through the proxy, so repeated managed
            // subscriptions do not repeat the native hook.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        count = (Boolean)GetItemAdding();
                        GetItemAdding().Add(value);
                        if (count == false)
                        {
                            // The proxy pointer is reinterpreted as NativeTemplateRecord18 for the
                            // Shape_Set entry points, whereas the property events use
                            // NativeTemplateRecord04.
                            Module1.Shape_Set_add_ItemAdding((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                // Keeps this instance, and with it the proxy handle it owns, reachable until the
                // native call above has returned.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                // default(Boolean) is false; together with expectedBefore being true, the native
                // unhook happens only when this remove turns the list's Boolean conversion from
                // true to false.
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetItemAdding();
                        GetItemAdding().Remove(value);
                        // If the list already converted to false before Remove, the native side is
                        // left alone even though Remove was called.
                        if (count == expectedBefore && ((Boolean)GetItemAdding()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_ItemAdding((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Sender and event data go into a two-element array, in that order, which the list's
            // Invoke receives.
            try
            {
                unsafe
                {
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetItemAdding().Invoke(args);
                }
            }
            finally
            {
                // The finally keeps this instance reachable even when a handler throws; the
                // exception still propagates to the caller.
                GC.KeepAlive(this);
            }
        }



        #endregion

        #region ItemAdded



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdded = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetItemAdded()
        {
            // Lazy creation works as in GetItemAdding, but with a separate list, so ItemAdded
            // handlers are tracked apart from ItemAdding handlers.
            if (m_ItemAdded == null)
            {
                m_ItemAdded = new WeakMulticastDelegate();
            }
            return m_ItemAdded;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // Each event has its own native hook, so subscribing here hooks only the
                        // native ItemAdded event.
                        count = (Boolean)GetItemAdded();
                        GetItemAdded().Add(value);
                        if (count == false)
                        {
                            Module1.Shape_Set_add_ItemAdded((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetItemAdded();
                        GetItemAdded().Remove(value);
                        // Calls Shape_Set_remove_ItemAdded only on the true-to-false transition,
                        // mirroring the single native hook made by the add accessor.
                        if (count == expectedBefore && ((Boolean)GetItemAdded()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_ItemAdded((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            try
            {
                unsafe
                {
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    // A raise with no handlers still allocates the list and the argument array
                    // before Invoke.
                    GetItemAdded().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion

        #region ItemChanging



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanging = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetItemChanging()
        {
            // Separate lazily created list for ItemChanging handlers; remove and raise also create
            // it on demand.
            if (m_ItemChanging == null)
            {
                m_ItemChanging = new WeakMulticastDelegate();
            }
            return m_ItemChanging;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // The Boolean state is captured before Add; only a false reading leads to
                        // Shape_Set_add_ItemChanging.
                        count = (Boolean)GetItemChanging();
                        GetItemChanging().Add(value);
                        if (count == false)
                        {
                            Module1.Shape_Set_add_ItemChanging((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetItemChanging();
                        GetItemChanging().Remove(value);
                        // The state is read once before Remove and once after; both readings must
                        // match for the native unhook to run.
                        if (count == expectedBefore && ((Boolean)GetItemChanging()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_ItemChanging((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            try
            {
                unsafe
                {
                    // Arguments are passed as sender then event data, the same layout every raise_
                    // method in this class uses.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetItemChanging().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion

        #region ItemChanged



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanged = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetItemChanged()
        {
            // Lazily created list holding the ItemChanged handlers, kept apart from the
            // ItemChanging list.
            if (m_ItemChanged == null)
            {
                m_ItemChanged = new WeakMulticastDelegate();
            }
            return m_ItemChanged;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // Reading the state before Add means adding the first handler is what
                        // hooks native ItemChanged; later adds only grow the managed list.
                        count = (Boolean)GetItemChanged();
                        GetItemChanged().Add(value);
                        if (count == false)
                        {
                            Module1.Shape_Set_add_ItemChanged((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetItemChanged();
                        GetItemChanged().Remove(value);
                        // Unhooks native ItemChanged when the list goes from true before Remove to
                        // false after it; otherwise the native hook stays.
                        if (count == expectedBefore && ((Boolean)GetItemChanged()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_ItemChanged((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            try
            {
                unsafe
                {
                    // The argument array is built fresh on every raise, so handlers cannot see
                    // arrays from earlier calls.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetItemChanged().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion

        #region ItemRemoving



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetItemRemoving()
        {
            // Lazily created list for ItemRemoving handlers.
            if (m_ItemRemoving == null)
            {
                m_ItemRemoving = new WeakMulticastDelegate();
            }
            return m_ItemRemoving;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // The add accessor hooks native ItemRemoving through
                        // Shape_Set_add_ItemRemoving when the list converted to false beforehand.
                        count = (Boolean)GetItemRemoving();
                        GetItemRemoving().Add(value);
                        if (count == false)
                        {
                            Module1.Shape_Set_add_ItemRemoving((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetItemRemoving();
                        GetItemRemoving().Remove(value);
                        // The remove accessor unhooks native ItemRemoving on the true-to-false
                        // transition of the list's Boolean conversion.
                        if (count == expectedBefore && ((Boolean)GetItemRemoving()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_ItemRemoving((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            try
            {
                unsafe
                {
                    // Packs sender and event data for the ItemRemoving handlers' Invoke.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetItemRemoving().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion

        #region ItemRemoved



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetItemRemoved()
        {
            // Lazily created list for ItemRemoved handlers.
            if (m_ItemRemoved == null)
            {
                m_ItemRemoved = new WeakMulticastDelegate();
            }
            return m_ItemRemoved;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // The native ItemRemoved hook is made once, when the list's Boolean state
                        // was false before this Add.
                        count = (Boolean)GetItemRemoved();
                        GetItemRemoved().Add(value);
                        if (count == false)
                        {
                            Module1.Shape_Set_add_ItemRemoved((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetItemRemoved();
                        GetItemRemoved().Remove(value);
                        // The native ItemRemoved hook is removed once, when this Remove flips the
                        // list's Boolean state from true to false.
                        if (count == expectedBefore && ((Boolean)GetItemRemoved()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_ItemRemoved((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            try
            {
                unsafe
                {
                    // Packs sender and event data for the ItemRemoved handlers' Invoke.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetItemRemoved().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion



        #endregion
        #region IList Members



        #region Clearing



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_Clearing = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetClearing()
        {
            // Lazily created list for Clearing handlers, the first of the two clear events with
            // their own native hooks.
            if (m_Clearing == null)
            {
                m_Clearing = new WeakMulticastDelegate();
            }
            return m_Clearing;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // The native Clearing event is hooked through Shape_Set_add_Clearing when
                        // this add follows a false Boolean reading of the list.
                        count = (Boolean)GetClearing();
                        GetClearing().Add(value);
                        if (count == false)
                        {
                            Module1.Shape_Set_add_Clearing((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetClearing();
                        GetClearing().Remove(value);
                        // Shape_Set_remove_Clearing runs only when the list read true before this
                        // remove and false after it.
                        if (count == expectedBefore && ((Boolean)GetClearing()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_Clearing((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            try
            {
                unsafe
                {
                    // Packs sender and event data for the Clearing handlers' Invoke.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetClearing().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion

        #region Cleared



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_Cleared = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetCleared()
        {
            // Lazily created list for Cleared handlers, independent of the Clearing list and hook.
            if (m_Cleared == null)
            {
                m_Cleared = new WeakMulticastDelegate();
            }
            return m_Cleared;
        }

        // Event Handler
        public virtual event Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // The native Cleared event is hooked when the list's Boolean conversion
                        // was false before this add.
                        count = (Boolean)GetCleared();
                        GetCleared().Add(value);
                        if (count == false)
                        {
                            Module1.Shape_Set_add_Cleared((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetCleared();
                        GetCleared().Remove(value);
                        // The native Cleared event is unhooked only on the true-to-false
                        // transition produced by this remove.
                        if (count == expectedBefore && ((Boolean)GetCleared()) == expectedAfter)
                        {
                            Module1.Shape_Set_remove_Cleared((NativeTemplateRecord18*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            try
            {
                unsafe
                {
                    // Packs sender and event data for the Cleared handlers' Invoke.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetCleared().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion



        #endregion
        #region IPropertyChangeEvents Members



        #region PropertyChanging



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetPropertyChanging()
        {
            // Lazily created list for PropertyChanging handlers.
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        // Event Handler
        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // Same first-add hooking as the collection events, but this event goes
                        // through the IShapeSet entry points.
                        count = (Boolean)GetPropertyChanging();
                        GetPropertyChanging().Add(value);
                        if (count == false)
                        {
                            // Here the proxy pointer is reinterpreted as NativeTemplateRecord04
                            // rather than NativeTemplateRecord18.
                            Module1.IShapeSet_add_PropertyChanging((NativeTemplateRecord04*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetPropertyChanging();
                        GetPropertyChanging().Remove(value);
                        // Unhooks native PropertyChanging on the true-to-false transition, also
                        // through the NativeTemplateRecord04 view of the proxy.
                        if (count == expectedBefore && ((Boolean)GetPropertyChanging()) == expectedAfter)
                        {
                            Module1.IShapeSet_remove_PropertyChanging((NativeTemplateRecord04*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            try
            {
                unsafe
                {
                    // The event data is typed as IPropertyChangingEventArgs but travels in the
                    // same two-slot object array as the collection events.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetPropertyChanging().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion

        #region PropertyChanged



        // Event Data
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged = null;

        // Event Accessor
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetPropertyChanged()
        {
            // Lazily created list for PropertyChanged handlers.
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        // Event Handler
        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // The native PropertyChanged event is hooked through
                        // IShapeSet_add_PropertyChanged when the list read false before this add.
                        count = (Boolean)GetPropertyChanged();
                        GetPropertyChanged().Add(value);
                        if (count == false)
                        {
                            Module1.IShapeSet_add_PropertyChanged((NativeTemplateRecord04*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetPropertyChanged();
                        GetPropertyChanged().Remove(value);
                        // IShapeSet_remove_PropertyChanged runs only when this remove turns the
                        // list's Boolean state from true to false.
                        if (count == expectedBefore && ((Boolean)GetPropertyChanged()) == expectedAfter)
                        {
                            Module1.IShapeSet_remove_PropertyChanged((NativeTemplateRecord04*)GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            try
            {
                unsafe
                {
                    // Packs sender and IPropertyChangedEventArgs for the PropertyChanged handlers'
                    // Invoke.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetPropertyChanged().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }



        #endregion



        #endregion

        internal unsafe NativeBlock852* GetProxy()
        {
            // Reads the raw pointer from m_proxy. The constructor assigns m_proxy through
            // ProxyHandle before it returns, so the field is set before the event accessors call
            // this.
            NativeBlock852* result = m_proxy.Proxy();
            // Keeps this instance reachable until the pointer has been read, so finalization
            // cannot begin partway through the read.
            GC.KeepAlive(this);
            return result;
        }

        






        /// <summary>
        /// Created lazily by the ProxyHandle getter; it holds the native proxy pointer that
        /// GetProxy returns and ReleaseProxy clears.
        /// </summary>
        private Jaltevio.Interop.Template.ManagedProxyHandle5 m_proxy;

        /// <summary>
        /// Shared by every enumerator of this set; setting it invalidates them all, and starting
        /// any new enumeration clears it; m_generation keeps them invalid.
        /// </summary>
        private Boolean m_dirty;
        /// <summary>
        /// Advanced by GetEnumerator and GetUntypedEnumerator when m_dirty is set; each Enumerator
        /// compares it with its own snapshot.
        /// </summary>
        private int m_generation;

        private Object m_tag;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [Browsable(false), ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Because creation is lazy, the first read allocates the handle object, whether
                // that read comes from the constructor, from ReleaseProxy or from outside code.
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.ManagedProxyHandle5();
                }
                return m_proxy;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe void ReleaseProxy()
        {
            // Setting Handle to null drops this wrapper's pointer; going through ProxyHandle here
            // creates an empty handle if none existed yet.
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }





        public virtual Object Tag
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_tag; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_tag = value; }
        }

        private Jaltevio.System.WeakMulticastDelegate m_Invalidated = null;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private WeakMulticastDelegate GetInvalidated()
        {
            // Lazily created list for Invalidated handlers, used through the IDrawable side of
            // this class.
            if (m_Invalidated == null)
            {
                m_Invalidated = new WeakMulticastDelegate();
            }
            return m_Invalidated;
        }

        // Event Handler
        public virtual event InvalidateEventHandler Invalidated
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            add
            {
                Boolean count;

                unsafe
                {
                    {
                        // The native Invalidated event is hooked when the list's Boolean
                        // conversion was false before this add.
                        count = (Boolean)GetInvalidated();
                        GetInvalidated().Add(value);
                        if (count == false)
                        {
                            // Unlike the collection and property events, the Drawable entry points
                            // take the NativeBlock852 pointer from GetProxy without a cast.
                            Module1.Drawable_add_Invalidated(GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            remove
            {
                Boolean expectedAfter = default(Boolean);

                unsafe
                {
                    {
                        const Boolean expectedBefore = true;

                        Boolean count;
                        count = (Boolean)GetInvalidated();
                        GetInvalidated().Remove(value);
                        // Drawable_remove_Invalidated runs only when this remove turns the list
                        // from true to false.
                        if (count == expectedBefore && ((Boolean)GetInvalidated()) == expectedAfter)
                        {
                            Module1.Drawable_remove_Invalidated(GetProxy());
                        }
                    }
                }
                GC.KeepAlive(this);
            }
        }

        // Event Raiser
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SpecialName]
        public virtual void raise_Invalidated(object sender, Jaltevio.Windows.IInvalidateEventArgs e)
        {
            try
            {
                unsafe
                {
                    // Packs sender and IInvalidateEventArgs for the Invalidated handlers' Invoke.
                    Object[] args = new Object[2];
                    args[0] = sender;
                    args[1] = e;
                    GetInvalidated().Invoke(args);
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }









        private static Boolean m_initialized;

        //
        // .NET-PROXY
        //

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal unsafe ShapeSet(Jaltevio_.System.Template.NativeHandle29* unmanagedObject)
        {
            // m_dirty starts false, so an enumeration begun right after construction is valid at
            // generation 0.
            m_dirty = false;
            // Tracks whether the whole setup finished; if any step throws, the outer finally
            // disposes the Component base.
            Boolean complete = new Boolean();

            try
            {

                {
                    NativeBlock852* memory;
                    NativeBlock852* result;
                    Boolean completed = false;
                    int argc;

                    // Allocates 160 bytes for the native proxy block; delete is given the same
                    // size on failure, so the two constants must stay equal.
                    memory = (NativeBlock852*)Module1.@new(160UL);

                    try
                    {
                        // A null allocation is not treated as an error: result becomes null and
                        // the handle is set to null below.
                        if (memory != (NativeBlock852*)IntPtr.Zero)
                        {
                            argc = 1;
                            // Constructs the native proxy inside the new block, passing this
                            // wrapper and the unmanaged object it wraps, with argc fixed at 1.
                            result = Module1.IShapeSet_ctor_0(memory, this, unmanagedObject, argc);
                            // This line is reached only if the native constructor returned, so the
                            // finally frees the block only when that call threw.
                            completed = true;
                        }
                        else
                        {
                            result = (NativeBlock852*)IntPtr.Zero;
                            completed = true;
                        }
                    }
                    finally
                    {
                        if (!completed)
                        {
                            // After the block is freed, the exception continues outward and the
                            // outer finally then disposes the base.
                            Module1.delete((void*)memory, ((UInt64)160));
                        }
                    }

                    // Storing the pointer creates m_proxy through the ProxyHandle getter, and
                    // GetProxy and every native event hook depend on that field.
                    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)result;
                    GC.KeepAlive(this);
                }

                complete = true;
            }
            finally
            {
                if (complete == false)
                {
                    // Called on the base class directly, so this class's Dispose override, with
                    // its ReleaseProxy step, does not run for a half-built instance.
                    base.Dispose(true);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Explicit disposal releases the proxy before the Component base, and the finally
            // disposes the base even if clearing the handle throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseProxy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path, the proxy handle object is left untouched and only the
                // base is disposed with false.
                base.Dispose(false);
            }
        }
    }
}
