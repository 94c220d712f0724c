/*
 * Exposes a wrapped native collection as a managed sequence of IBitmapReader items. The internal
 * constructor builds a proxy in a 160-byte native block and stores it in a
 * BitmapReaderCollectionProxyHandle created through ProxyHandle. The eight collection events
 * (adding, added, changing, changed, removing, removed, clearing, cleared) each keep a weak
 * handler list and switch their own pair of native subscription calls on and off as that list's
 * bool reading flips. Enumeration is guarded by two fields shared with the nested Enumerator:
 * m_dirty and m_generation. The enumerator-producing methods update them, and every Enumerator
 * checks them before it moves or reads.
 */
namespace Jaltevio.Images.IO
{
    using global::Jaltevio.Interop.Template;
    using global::Jaltevio.System;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;

    public partial class BitmapReaderCollection :
        global::Jaltevio.Images.IO.IBitmapReaderCollection,
        global::Jaltevio.System.Collections.ICollectionEvents,
        global::Jaltevio.Interop.IProxyContainer,
        IDisposable
    {
        /// <summary>
        /// The runtime runs this once for the type, so Library.Initialize is called before the
        /// first instance is built.
        /// </summary>
        static BitmapReaderCollection()
        {
            Library.Initialize();
        }

        private BitmapReaderCollectionProxyHandle m_proxy;

        /// <summary>
        /// While true, it marks a change since the last enumerator was handed out. Every existing
        /// Enumerator then throws on MoveNext and on Current.
        /// </summary>
        private bool m_dirty = false;
        /// <summary>
        /// Advances by one when an enumerator is requested while m_dirty is set. Example: with
        /// m_dirty true and a generation of 4, GetEnumerator sets it to 5 and clears m_dirty, so an
        /// older enumerator holding 4 keeps throwing while the new one holding 5 works.
        /// </summary>
        private int m_generation;

        internal unsafe BitmapReaderCollection(global::Jaltevio_.System.Template.NativeBitmapReaderCollection* unmanagedObject)
        {
            // Requests a 160-byte native block for the proxy. A null return leaves the handle's
            // pointer null instead of constructing anything.
            NativeTemplateRecord29* _handle =
                        (NativeTemplateRecord29*)Module1.@new(160ul);
            NativeTemplateRecord29* _result;
            try 
            {
                if (_handle != null)
                {
                    _result = Module1.ConstructReaderCollectionProxy(
                                _handle,
                                this, unmanagedObject, 1);
                }
                else
                {
                    _result = null;
                }
            }
            catch
            {
                if (_handle != null)
                {
                    // Frees the block with its allocation size if proxy construction throws, then
                    // rethrows the original exception.
                    Module1.delete((void*)_handle, 160ul);
                }
                throw;
            }
            // Hands the constructed proxy pointer to the handle. Going through ProxyHandle here
            // creates m_proxy, which the event accessors and GetProxy read directly.
            this.ProxyHandle.Handle =
                        (global::Jaltevio_.Interop.IProxy*)_result;
            GC.KeepAlive(this);
        }

        public virtual void CopyTo(
            global::Jaltevio.Images.IO.IBitmapReader[] a, int index)
        {
            // Every element is copied, and the element at collection position i goes to
            // a[index + i]. Example: called with index 2 and Count 5, this[0..4] are
            // written to a[2..6].
            for (int i = 0, count = this.Count;
                        i < count;
                        ++i)
            {
                // A null array, or one too short for index plus Count, makes this indexer throw
                // after the elements before the failing slot have already been written.
                a[index + i] = this[i];
            };
        }

        public virtual bool IsReadOnly
        {
            get
            {
                // Always reports the collection as writable, since the value is a constant.
                return false;
            }
        }

        public virtual IEnumerator<global::Jaltevio.Images.IO.IBitmapReader> GetEnumerator()
        {
            // Starting a new enumeration clears the dirty flag. A change before it moves
            // m_generation on, so an older enumerator still in use stays invalid.
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new BitmapReaderCollection.Enumerator(this);
        }

        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Applies the same generation bump and dirty reset as the typed GetEnumerator. Both
            // return the same Enumerator type, which also serves the non-generic interface.
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new BitmapReaderCollection.Enumerator(this);
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            // Routes the non-generic IEnumerable path through GetUntypedEnumerator, so it also
            // advances the generation and clears m_dirty.
            return this.GetUntypedEnumerator();
        }

        private WeakMulticastDelegate m_ItemAdding;

        /// <summary>
        /// Creates the ItemAdding handler list on first access, whether from an accessor or from
        /// raise_ItemAdding.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (this.m_ItemAdding == null)
            {
                this.m_ItemAdding = new WeakMulticastDelegate();
            }
            return this.m_ItemAdding;
        }

        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            add
            {
                unsafe
                {
                    // Reads the list's bool conversion before Add. The native subscription call
                    // happens only when that reading was false, so it follows the flip and is not
                    // repeated for each added handler.
                    bool hasDelegate = (bool)(this.GetItemAdding());
                    this.GetItemAdding().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionItemAdding(
                                        this.m_proxy.Proxy());
                    };
                    // Keeps this instance alive until the native call that used its proxy pointer
                    // has returned.
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetItemAdding());
                    this.GetItemAdding().Remove(value);
                    // Requires the reading to be true before Remove and false after it. Removing a
                    // handler that leaves the reading unchanged makes no native call.
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetItemAdding()))
                    {
                        Module1.UnsubscribeReaderCollectionItemAdding(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdding(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Packs sender and e into an object array in handler parameter order. Raising with no
            // handlers first creates an empty list.
            this.GetItemAdding().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemAdded;

        private WeakMulticastDelegate GetItemAdded()
        {
            if (this.m_ItemAdded == null)
            {
                this.m_ItemAdded = new WeakMulticastDelegate();
            }
            return this.m_ItemAdded;
        }

        /// <summary>
        /// Applies the same flip-driven subscribe and unsubscribe rule as ItemAdding, bound to the
        /// ItemAdded pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetItemAdded());
                    this.GetItemAdded().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionItemAdded(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetItemAdded());
                    this.GetItemAdded().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetItemAdded()))
                    {
                        Module1.UnsubscribeReaderCollectionItemAdded(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdded(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemAdded().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemChanging;

        private WeakMulticastDelegate GetItemChanging()
        {
            if (this.m_ItemChanging == null)
            {
                this.m_ItemChanging = new WeakMulticastDelegate();
            }
            return this.m_ItemChanging;
        }

        /// <summary>
        /// Applies the same flip-driven rule, bound to the ItemChanging pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetItemChanging());
                    this.GetItemChanging().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionItemChanging(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetItemChanging());
                    this.GetItemChanging().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetItemChanging()))
                    {
                        Module1.UnsubscribeReaderCollectionItemChanging(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanging(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemChanged;

        private WeakMulticastDelegate GetItemChanged()
        {
            if (this.m_ItemChanged == null)
            {
                this.m_ItemChanged = new WeakMulticastDelegate();
            }
            return this.m_ItemChanged;
        }

        /// <summary>
        /// Applies the same flip-driven rule, bound to the ItemChanged pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetItemChanged());
                    this.GetItemChanged().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionItemChanged(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetItemChanged());
                    this.GetItemChanged().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetItemChanged()))
                    {
                        Module1.UnsubscribeReaderCollectionItemChanged(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanged(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemRemoving;

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (this.m_ItemRemoving == null)
            {
                this.m_ItemRemoving = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoving;
        }

        /// <summary>
        /// Applies the same flip-driven rule, bound to the ItemRemoving pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetItemRemoving());
                    this.GetItemRemoving().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionItemRemoving(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetItemRemoving());
                    this.GetItemRemoving().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetItemRemoving()))
                    {
                        Module1.UnsubscribeReaderCollectionItemRemoving(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemRemoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_ItemRemoved;

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (this.m_ItemRemoved == null)
            {
                this.m_ItemRemoved = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoved;
        }

        /// <summary>
        /// Applies the same flip-driven rule, bound to the ItemRemoved pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetItemRemoved());
                    this.GetItemRemoved().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionItemRemoved(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetItemRemoved());
                    this.GetItemRemoved().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetItemRemoved()))
                    {
                        Module1.UnsubscribeReaderCollectionItemRemoved(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemRemoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_Clearing;

        private WeakMulticastDelegate GetClearing()
        {
            if (this.m_Clearing == null)
            {
                this.m_Clearing = new WeakMulticastDelegate();
            }
            return this.m_Clearing;
        }

        /// <summary>
        /// Applies the same flip-driven rule, bound to the Clearing pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetClearing());
                    this.GetClearing().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionClearing(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetClearing());
                    this.GetClearing().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetClearing()))
                    {
                        Module1.UnsubscribeReaderCollectionClearing(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_Clearing(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetClearing().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate m_Cleared;

        private WeakMulticastDelegate GetCleared()
        {
            if (this.m_Cleared == null)
            {
                this.m_Cleared = new WeakMulticastDelegate();
            }
            return this.m_Cleared;
        }

        /// <summary>
        /// Applies the same flip-driven rule, bound to the Cleared pair of native calls.
        /// </summary>
        public virtual event global::Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            add
            {
                unsafe
                {
                    bool hasDelegate = (bool)(this.GetCleared());
                    this.GetCleared().Add(value);
                    if (!hasDelegate)
                    {
                        Module1.SubscribeReaderCollectionCleared(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
            remove
            {
                unsafe
                {
                    bool hadDelegate = (bool)(this.GetCleared());
                    this.GetCleared().Remove(value);
                    if ((hadDelegate == true) &&
                        (!(bool)this.GetCleared()))
                    {
                        Module1.UnsubscribeReaderCollectionCleared(
                                        this.m_proxy.Proxy());
                    };
                    GC.KeepAlive(this);
                };
            }
        }

        [SpecialName]
        public virtual void raise_Cleared(
            object sender, global::Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetCleared().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies Count and the collection's generation once, at creation. It then walks indices
        /// from 0 up to that count minus one through the collection indexer. Later size changes are
        /// noticed only through the m_dirty and generation checks, never through a fresh Count.
        /// </summary>
        internal class Enumerator :
            IEnumerator<global::Jaltevio.Images.IO.IBitmapReader>
        {
            private int m_index;

            private int m_count;
            private int m_generation;

            private BitmapReaderCollection m_collection;

            public Enumerator(BitmapReaderCollection collection)
            {
                // Starts before the first element, so Current throws until MoveNext has returned
                // true once.
                this.m_index = -1;
                // Reads Count once here, which fixes how far this enumerator can go.
                this.m_count = collection.Count;
                // The value to compare against the collection's m_generation. A mismatch means a
                // newer enumerator was requested after a change.
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }

            global::Jaltevio.Images.IO.IBitmapReader IEnumerator<global::Jaltevio.Images.IO.IBitmapReader>.Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }

            public virtual object Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }

            public virtual bool MoveNext()
            {
                // Checks staleness before advancing, so a changed collection throws even when the
                // enumerator is already past the end.
                if (this.m_collection.m_dirty || this.m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                // Pre-increments the index even past the end. Example: with a count of 3, calls
                // return true at indices 0, 1 and 2, then false at 3, and further calls keep
                // returning false.
                return ((++(this.m_index)) < this.m_count);
            }

            public virtual void Reset()
            {
                // Rewinds only the index. The count and generation snapshots stay, so a Reset
                // enumerator on a stale collection still throws.
                this.m_index = -1;
            }

            private global::Jaltevio.Images.IO.IBitmapReader GetCurrent()
            {
                int i = this.m_index;
                // Sends positions outside the snapshot to the exception below. That covers reading
                // before the first MoveNext and reading after MoveNext returned false.
                if (i >= 0 && i < this.m_count)
                {
                    BitmapReaderCollection c =
                                this.m_collection;
                    // Rechecks staleness on every read, not only in MoveNext.
                    if (c.m_dirty != true && c.m_generation == m_generation)
                    {
                        global::Jaltevio.Images.IO.IBitmapReader result =
                                    c[i];
                        // Keeps the enumerator reachable until the item has been fetched.
                        GC.KeepAlive(this);
                        return result;
                    };
                };
                throw new InvalidOperationException();
            }

            /// <summary>
            /// Has no effect when disposed, because the enumerator holds no resources and does not
            /// touch the collection.
            /// </summary>
            protected virtual void Dispose(
                bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }

        internal unsafe NativeTemplateRecord29* GetProxy() 
        {
            // Returns null when the handle holds no pointer, for example after Dispose or a failed
            // native allocation.
            NativeTemplateRecord29* result = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }

        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy =
                            new BitmapReaderCollectionProxyHandle();
                }
                return this.m_proxy;
            }
        }

        protected virtual unsafe void Dispose(
            bool disposing)
        {
            if (disposing)
            {
                // Clears the proxy pointer on the managed dispose path only. ProxyHandle
                // guarantees a handle object exists to clear.
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization once the handle has been cleared.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
