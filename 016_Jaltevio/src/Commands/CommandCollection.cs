/*
 * Wraps a native collection object as a managed list of commands that raises collection events.
 * The internal constructor builds a native proxy bound to this instance and stores its pointer in
 * a handle created on first access. GetProxy reads that pointer back for the event accessors. Each
 * of the eight events keeps a lazily created weak handler list, and asks the native proxy to
 * register or deregister only when the list's bool value flips. Enumerators capture the count and
 * a generation number, and GetEnumerator bumps the generation while the dirty flag is set, so
 * older enumerators stop working.
 */
using Jaltevio.System.Collections;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Jaltevio.Commands;

namespace Jaltevio.Commands
{
    /// <summary>
    /// Represents the collection.
    /// </summary>
    /// <seealso cref="IList{ICommand}" />
    /// <seealso cref="ICollectionEvents" />
    /// <seealso cref="IProxyContainer" />
    /// <seealso cref="IDisposable" />
    public partial class CommandCollection
        : ICommandCollection
        , ICollectionEvents
        , IProxyContainer
        , IDisposable
    {
        /// <summary>
        /// Runs Library.Initialize once, before the first instance or static member of this type is
        /// used.
        /// </summary>
        static CommandCollection()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Builds the native proxy in two steps: Alloc reserves the record, then New initializes it
        /// with this instance and the unmanaged object. If New throws, success stays false and the
        /// finally block frees the reserved record before the exception propagates.
        /// </summary>
        internal unsafe CommandCollection(Jaltevio.System.Template.NativeSlotD* unmanagedObject)
        {
            m_dirty = false;
            Jaltevio.Interop.Template.NativeTemplateRecord07* temp = (Jaltevio.Interop.Template.NativeTemplateRecord07*)NativeTemplateRecord07.Alloc();
            Jaltevio.Interop.Template.NativeTemplateRecord07* proxy;
            bool success = false;
            try
            {
                // A null Alloc result skips New and leaves proxy null, so a null pointer ends up
                // in the handle.
                if (temp != null)
                {
                    proxy = NativeTemplateRecord07.New(temp, (this), unmanagedObject, 1);
                }
                else proxy = null;
                success = true;
            }
            finally
            {
                if (!success) NativeTemplateRecord07.Free(temp);
            }

            // This first read of ProxyHandle creates m_proxy, which GetProxy later dereferences
            // without a null check.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        /// <inheritdoc/>
        public virtual void CopyTo(ICommand[] a, int index)
        {
            // Count is read once, so the loop covers the size at entry; a must have room for Count
            // items starting at index.
            int i, count = Count;
            // Reads items 0 through Count - 1 and writes them from a[index]; with Count 3 and
            // index 2, items 0, 1 and 2 go to a[2], a[3] and a[4].
            for (i = 0; i < count; ++i)
            {
                a[index + i] = this[i];
            }
        }

        /// <inheritdoc/>
        public virtual bool IsReadOnly
        {
            // U1 marshals the result as a one-byte boolean.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
    }

    partial class CommandCollection
    {
        /// <summary>
        /// Walks indices 0 through m_count - 1 of the owning collection. Each step checks that the
        /// collection is not dirty and that its generation still matches the value captured at
        /// creation; either change raises InvalidOperationException.
        /// </summary>
        internal class Enumerator : IEnumerator<ICommand>
        {
            private int m_index;
            private int m_count;
            private int m_generation;
            private CommandCollection m_collection;

            public Enumerator(CommandCollection collection)
            {
                m_index = -1;
                // The count is captured here, so items added after creation are not visited.
                m_count = collection.Count;
                // This value is compared on every MoveNext and Current call; GetEnumerator bumps
                // the collection's counter while the collection is dirty.
                m_generation = collection.m_generation;
                m_collection = collection;
            }
            #region IEnumerator<ICommand> Members

            /// <inheritdoc/>
            ICommand IEnumerator<ICommand>.Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <inheritdoc/>
            public virtual object Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <inheritdoc/>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // The check runs before advancing, so a stale enumerator throws even when it would
                // otherwise just report the end.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    throw new InvalidOperationException();
                // The index keeps advancing past the end. With m_count 2, successive calls move
                // m_index to 0, 1, 2 and 3 and return true, true, false and false.
                int i = m_index + 1;
                m_index = i;
                return i < m_count;
            }

            /// <inheritdoc/>
            public virtual void Reset()
            {
                // Only rewinds the index; the count and generation captured at construction
                // remain, so a reset enumerator still fails after the collection changed.
                m_index = -1;
            }

            private ICommand GetCurrent()
            {
                // dirty is true, so the test col.m_dirty != dirty passes only while the collection
                // is not dirty.
                bool dirty = true;
                int index = m_index;
                var col = m_collection;
                // Current is valid only after MoveNext returned true. Index -1 before the first
                // call and any index at or past m_count both throw, as does a dirty collection or
                // a changed generation.
                if (index >= 0 && index < m_count && col.m_dirty != dirty && col.m_generation == m_generation)
                {
                    ICommand rv = col[index];
                    GC.KeepAlive(this);
                    return rv;
                }
                throw new InvalidOperationException();
            }
            #endregion
            #region IDisposable Members
            /// <inheritdoc/>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { }
            /// <inheritdoc/>
            public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
            #endregion
        }
    }
    partial class CommandCollection
    {
        /// <summary>
        /// Holds the native proxy pointer; it is created on the first read of ProxyHandle, which
        /// the constructor performs.
        /// </summary>
        private Jaltevio.Interop.Template.CommandCollectionHandle m_proxy;
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.CommandCollectionHandle();
                }
                return m_proxy;
            }
        }
    }

    partial class CommandCollection
    {
        /// <summary>
        /// With disposing true, clearing the handle detaches this instance from its native proxy;
        /// with false nothing happens.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    partial class CommandCollection
    {
        /// <summary>
        /// While true, every enumerator throws, and the next GetEnumerator or GetUntypedEnumerator
        /// call bumps m_generation and clears the flag.
        /// </summary>
        private bool m_dirty = false;
        /// <summary>
        /// Compared by enumerators against their captured value; it grows only in GetEnumerator and
        /// GetUntypedEnumerator.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// Weak handler lists, one per event, each created on first use by its Get method.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate m_Cleared;

        #region EventHandlers
        #region ItemAdding
        /// <summary>
        /// Creating the list on demand gives the accessors an object whose bool value they can
        /// test.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
                m_ItemAdding = new WeakMulticastDelegate();
            return m_ItemAdding;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // The list's bool value is read before adding. The native ItemAdding registration
                // is requested only when that value was false, so repeated subscriptions register
                // once.
                bool was_not_empty = GetItemAdding();
                GetItemAdding().Add(value);
                if (!was_not_empty) GetProxy()->__Register_ItemAdding();
                GC.KeepAlive(this);
            }
            remove
            {
                // Deregistration happens only when the bool value goes from true before the
                // removal to false after it. Removing from a list that was already false makes no
                // native call.
                bool was_not_empty = GetItemAdding();
                GetItemAdding().Remove(value);
                if (was_not_empty && !GetItemAdding()) GetProxy()->__Deregister_ItemAdding();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // sender and e are packed into an object array for the weak list's Invoke.
            GetItemAdding().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #region ItemAdded
        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
                m_ItemAdded = new WeakMulticastDelegate();
            return m_ItemAdded;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                // Uses the same register-when-false pattern as ItemAdding, with the ItemAdded
                // native hooks.
                bool was_not_empty = GetItemAdded();
                GetItemAdded().Add(value);
                if (!was_not_empty) GetProxy()->__Register_ItemAdded();
                GC.KeepAlive(this);
            }
            remove
            {
                bool was_not_empty = GetItemAdded();
                GetItemAdded().Remove(value);
                if (was_not_empty && !GetItemAdded()) GetProxy()->__Deregister_ItemAdded();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #region ItemChanging
        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
                m_ItemChanging = new WeakMulticastDelegate();
            return m_ItemChanging;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                // Uses the same register-when-false pattern, with the ItemChanging native hooks.
                bool was_not_empty = GetItemChanging();
                GetItemChanging().Add(value);
                if (!was_not_empty) GetProxy()->__Register_ItemChanging();
                GC.KeepAlive(this);
            }
            remove
            {
                bool was_not_empty = GetItemChanging();
                GetItemChanging().Remove(value);
                if (was_not_empty && !GetItemChanging()) GetProxy()->__Deregister_ItemChanging();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #region ItemChanged
        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
                m_ItemChanged = new WeakMulticastDelegate();
            return m_ItemChanged;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                // Uses the same register-when-false pattern, with the ItemChanged native hooks.
                bool was_not_empty = GetItemChanged();
                GetItemChanged().Add(value);
                if (!was_not_empty) GetProxy()->__Register_ItemChanged();
                GC.KeepAlive(this);
            }
            remove
            {
                bool was_not_empty = GetItemChanged();
                GetItemChanged().Remove(value);
                if (was_not_empty && !GetItemChanged()) GetProxy()->__Deregister_ItemChanged();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #region ItemRemoving
        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
                m_ItemRemoving = new WeakMulticastDelegate();
            return m_ItemRemoving;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                // Uses the same register-when-false pattern, with the ItemRemoving native hooks.
                bool was_not_empty = GetItemRemoving();
                GetItemRemoving().Add(value);
                if (!was_not_empty) GetProxy()->__Register_ItemRemoving();
                GC.KeepAlive(this);
            }
            remove
            {
                bool was_not_empty = GetItemRemoving();
                GetItemRemoving().Remove(value);
                if (was_not_empty && !GetItemRemoving()) GetProxy()->__Deregister_ItemRemoving();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #region ItemRemoved
        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
                m_ItemRemoved = new WeakMulticastDelegate();
            return m_ItemRemoved;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                // Uses the same register-when-false pattern, with the ItemRemoved native hooks.
                bool was_not_empty = GetItemRemoved();
                GetItemRemoved().Add(value);
                if (!was_not_empty) GetProxy()->__Register_ItemRemoved();
                GC.KeepAlive(this);
            }
            remove
            {
                bool was_not_empty = GetItemRemoved();
                GetItemRemoved().Remove(value);
                if (was_not_empty && !GetItemRemoved()) GetProxy()->__Deregister_ItemRemoved();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #region Clearing
        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
                m_Clearing = new WeakMulticastDelegate();
            return m_Clearing;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                // Uses the same register-when-false pattern, with the Clearing native hooks.
                bool was_not_empty = GetClearing();
                GetClearing().Add(value);
                if (!was_not_empty) GetProxy()->__Register_Clearing();
                GC.KeepAlive(this);
            }
            remove
            {
                bool was_not_empty = GetClearing();
                GetClearing().Remove(value);
                if (was_not_empty && !GetClearing()) GetProxy()->__Deregister_Clearing();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #region Cleared
        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
                m_Cleared = new WeakMulticastDelegate();
            return m_Cleared;
        }

        /// <inheritdoc/>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                // Uses the same register-when-false pattern, with the Cleared native hooks.
                bool was_not_empty = GetCleared();
                GetCleared().Add(value);
                if (!was_not_empty) GetProxy()->__Register_Cleared();
                GC.KeepAlive(this);
            }
            remove
            {
                bool was_not_empty = GetCleared();
                GetCleared().Remove(value);
                if (was_not_empty && !GetCleared()) GetProxy()->__Deregister_Cleared();
                GC.KeepAlive(this);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }
        #endregion
        #endregion
    }
    partial class CommandCollection
    {
        #region IEnumerable<ICommand> Members

        /// <inheritdoc/>
        public virtual IEnumerator<ICommand> GetEnumerator()
        {
            // While dirty, bumping the generation invalidates every enumerator made earlier,
            // because each compares its stored value. Clearing the flag lets the new enumerator
            // run, since it captures the new generation.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new CommandCollection.Enumerator(this);
        }

        /// <inheritdoc/>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Performs the same generation step as GetEnumerator, so typed and untyped enumerators
            // invalidate each other's older instances.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new CommandCollection.Enumerator(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path goes through GetUntypedEnumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return GetUntypedEnumerator(); }
        #endregion
    }

    partial class CommandCollection
    {
        /// <summary>
        /// Returns the pointer the constructor stored, typed as the native record; the event
        /// accessors call the register and deregister hooks through it.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord07* GetProxy()
        {
            var rv = m_proxy.Proxy();
            GC.KeepAlive(this);
            return rv;
        }
    }
}

namespace Jaltevio.Interop.Template
{
    internal partial class CommandCollectionHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets the stored Handle as the collection's native record type.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord07* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord07*)Handle; }
        public CommandCollectionHandle() { }
    }
}
