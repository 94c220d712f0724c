// Type: Jaltevio.IO.ReaderCollection

using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jaltevio.IO
{
	/// <summary>Interop class for type Jaltevio.IO.IReaderCollection</summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification = "Type manages native code pointers")]
    public partial class ReaderCollection : global::Jaltevio.IO.IReaderCollection, global::Jaltevio.System.Collections.ICollectionEvents, global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        #region Types

        /// <summary>
        /// Enumerates by index against a count captured at creation, so items added natively after
        /// the enumerator is made are not visited unless the collection is marked dirty.
        /// </summary>
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<global::Jaltevio.IO.IReader>
        {
            private ReaderCollection m_collection;
            private int m_count;
            private int m_generation;
            private int m_index;

            public Enumerator(ReaderCollection collection)
            {
                this.m_index = -1;
                // Count is read once here; MoveNext compares against this snapshot, not against
                // the live count.
                this.m_count = collection.Count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }

            #region IEnumerator<IReader> Members

            /// <summary>Gets the item at the current position</summary>
            /// <seealso cref="System.Collections.Generic.IEnumerator&lt;Jaltevio.IO.IReader&gt;.Current"/>
            global::Jaltevio.IO.IReader global::System.Collections.Generic.IEnumerator<global::Jaltevio.IO.IReader>.Current
            {
                get { return this.GetCurrent(); }
            }

            #endregion

            #region IEnumerator Members

            /// <summary>Gets the item at the current position</summary>
            /// <seealso cref="System.Collections.IEnumerator.Current"/>
            public virtual object Current
            {
                get { return this.GetCurrent(); }
            }

            /// <summary>Advances the enumerator to the next element of the collection</summary>
            /// <seealso cref="System.Collections.IEnumerator.MoveNext()"/>
            public virtual bool MoveNext()
            {
                // Any change that sets the collection's dirty flag invalidates every enumerator
                // over it, including ones already part way through.
                if (this.m_collection.m_dirty || this.m_collection.m_generation != m_generation)
                {
                    throw new global::System.InvalidOperationException();
                }

                // The index moves even on the final call, so after MoveNext returns false the
                // index equals the count and Current throws.
                var index = this.m_index + 1;
                this.m_index = index;

                return index < this.m_count;
            }

            /// <summary>Sets the enumerator to its initial position, which is before the first element in the collection</summary>
            /// <seealso cref="System.Collections.IEnumerator.Reset()"/>
            public virtual void Reset()
            {
                this.m_index = -1;
            }

            #endregion

            private global::Jaltevio.IO.IReader GetCurrent()
            {
                var index = this.m_index;

                // Current before the first MoveNext (index -1) or after the end (index equal to
                // the count) throws rather than returning null.
                if (index < 0 || index >= this.m_count)
                {
                    throw new global::System.InvalidOperationException();
                }
                else
                {
                    var collection = this.m_collection;

                    // The dirty flag is checked again here, because the collection may change
                    // between MoveNext and reading Current.
                    if (collection.m_dirty || collection.m_generation != m_generation)
                    {
                        throw new global::System.InvalidOperationException();
                    }

                    // Each read of Current goes through the collection indexer, so the item is
                    // fetched afresh on every access.
                    var item = collection[index];
                    // Keeps the enumerator reachable until the indexer call has returned.
                    global::System.GC.KeepAlive(this);
                    return item;
                }
            }

            #region IDisposable Members

            /// <summary>Releases the unmanaged resources used by the Jaltevio.IO.ReaderCollection.Enumerator</summary>
            /// <overloads>Releases resources used by the Enumerator
            /// <para>Disposes of managed resources only</para>
            /// <para>Disposes of all resources</para>
            /// </overloads>
            /// <remarks>Delegates work to the Dispose(bool) protected method</remarks>
            /// <seealso cref="Jaltevio.IO.ReaderCollection.Enumerator.Dispose(bool)">Dispose(bool) Method</seealso>
            public void Dispose()
            {
                this.Dispose(true);
                global::System.GC.SuppressFinalize(this);
                global::System.GC.KeepAlive(this);
            }

            /// <overloads>Releases resources used by the Enumerator
            /// <para>Disposes of managed resources only</para>
            /// <para>Disposes of all resources</para>
            /// </overloads>
            /// <summary>Releases the resources used by the Jaltevio.IO.ReaderCollection.Enumerator</summary>
            /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
            protected virtual void Dispose(bool disposing)
            {
            }

            #endregion
        }

        #endregion
        #region Static

        /// <summary>
        ///   Initializes static members of the <see cref="ReaderCollection" /> class.
        /// </summary>
        static ReaderCollection()
        {
            // Runs before any instance is created or any static member is used, so the native
            // library is ready before the first Bind call.
            Library.Initialize();
        }

        #endregion

        private TemplateProxyHandle3 m_proxy;
        /// <summary>
        /// Set false whenever an enumerator is requested; enumerators throw once it becomes true.
        /// </summary>
        private bool m_dirty;
        private int m_generation;
        /// <summary>
        /// Each event's subscriber list is created lazily by its getter, so these fields stay null
        /// until first use.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate m_Cleared;

        /// <summary>Initializes a new instance of the Jaltevio.IO.ReaderCollection class</summary>
        /// <param name="unmanagedObject">Native object</param>
        internal unsafe ReaderCollection(Jaltevio_.System.Template.xl* unmanagedObject)
        {
            m_dirty = false;
            // Allocates 160 bytes of native memory for the proxy record; the same size must be
            // passed to delete on failure.
            var record = (NativeTemplateRecord27*)Module1.@new(160ul);
            // Becomes true only once Bind has returned, so a throw from Bind is what makes the
            // finally block free the record.
            var bound = false;
            NativeTemplateRecord27* proxy;

            try
            {
                // If the allocation returned null, Bind is skipped and a null proxy is stored in
                // the handle.
                proxy = record != null ? (NativeTemplateRecord27*)Module1.ConstructProxy(record, this, unmanagedObject, 1) : null;
                bound = true;
            }
            finally
            {
                // On success the record belongs to the proxy handle and must not be freed here.
                if (!bound)
                {
                    Module1.delete(record, 160ul);
                }
            }

            // Reading ProxyHandle creates the handle if needed; storing the pointer ties the
            // native proxy's lifetime to that handle.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Keeps this instance alive until the handle holds the proxy, since Bind was given a
            // reference to it.
            GC.KeepAlive(this);
        }

        /// <summary>Copies all items of the Jaltevio.IO.ReaderCollection to a compatible one-dimensional array, starting at the specified index of the array.</summary>
        /// <param name="array">The one-dimensional array that is the destination of the elements copied from Jaltevio.IO.ReaderCollection. The array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public virtual void CopyTo(IReader[] array, int index)
        {
            // Copying starts at collection position 0, and source walks up to the count.
            var source = 0;
            var count = this.Count;

            // An empty collection copies nothing and leaves the array as it was.
            if (source < count)
            {
                // The target offset makes the copy land at slot index of the array: with index 2
                // and count 3, items 0, 1 and 2 go to array slots 2, 3 and 4.
                var target = index;

                do
                {
                    // The array must hold at least index plus count elements, or the assignment
                    // throws IndexOutOfRangeException.
                    array[target + source] = this[source];
                }
                while (++source < count);
            }
        }

        /// <summary>Gets a value indicating whether the Jaltevio.IO.ReaderCollection is read-only.</summary>
        /// <value>true if the collection is read-only; otherwise, false</value>
        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        #region IReaderCollection Members


        /// <summary>Returns an enumerator that iterates through the collection.</summary>
        /// <returns>An enumerator that can be used to iterate through the collection</returns>
        public virtual IEnumerator<IReader> GetEnumerator()
        {
            // Requesting an enumerator clears the dirty flag, and a change before it moves
            // m_generation on, so older enumerators over this collection stay invalid.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>Returns an untyped enumerator that iterates through the collection.</summary>
        /// <returns>An enumerator object that can be used to iterate through the collection</returns>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Same rule as the typed enumerator: the dirty flag is cleared before the enumerator
            // takes its count snapshot.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>Returns an enumerator that iterates through the collection.</summary>
        /// <returns>An enumerator that can be used to iterate through the collection</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetUntypedEnumerator();
        }

        #endregion
        #region Event stub methods

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new WeakMulticastDelegate();
            }

            return m_ItemAdding;
        }

        /// <summary>Occurs when an item is adding to <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a></summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // The container is read as a bool before the handler is added, so this records
                // whether any subscribers were present already.
                bool hasEvents = (WeakMulticastDelegate)this.GetItemAdding();
                // The native hook is installed only for the first subscriber, so later additions
                // just extend the weak list.
                this.GetItemAdding().Add(value);

                if (!hasEvents)
                {
                    // Passes the native proxy pointer to the hook; the handle has to be bound
                    // before the first subscription.
                    Module1.HookItemAdding(this.GetProxy());
                }

				GC.KeepAlive(this);
            }

            remove
            {
                // Read before removal so the native hook is dropped only when this call takes the
                // list from non-empty to empty.
                bool hasEvents = this.GetItemAdding();
                this.GetItemAdding().Remove(value);

                // If the handler was not in the list, the list stays as it was and the hook is
                // left in place.
                if (hasEvents && !this.GetItemAdding())
                {
                    Module1.UnhookItemAdding(this.GetProxy());
                }

				GC.KeepAlive(this);
			}
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.ItemAdding event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.ItemAdding"/>
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // The subscriber list is weak, so handlers whose targets have been collected may not
            // be called.
            this.GetItemAdding().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
            {
                m_ItemAdded = new WeakMulticastDelegate();
            }

            return m_ItemAdded;
        }

        /// <summary>Occurs when a new item is added to <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a></summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                bool hasEvents = (WeakMulticastDelegate)this.GetItemAdded();
                this.GetItemAdded().Add(value);

                if (!hasEvents)
                {
                    Module1.HookItemAdded(this.GetProxy());
                }

                GC.KeepAlive(this);
            }

            remove
            {
                bool hasEvents = this.GetItemAdded();
                this.GetItemAdded().Remove(value);

                if (hasEvents && !this.GetItemAdded())
                {
                    Module1.UnhookItemAdded(this.GetProxy());
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.ItemAdded event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.ItemAdded"/>
        [SpecialName]
        public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemAdded().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
            {
                m_ItemChanging = new WeakMulticastDelegate();
            }

            return m_ItemChanging;
        }

        /// <summary>Occurs when an item is changing to <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a></summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                bool hasEvents = (WeakMulticastDelegate)this.GetItemChanging();
                this.GetItemChanging().Add(value);

                if (!hasEvents)
                {
                    Module1.HookItemChanging(this.GetProxy());
                }

                GC.KeepAlive(this);
            }

            remove
            {
                bool hasEvents = this.GetItemChanging();
                this.GetItemChanging().Remove(value);

                if (hasEvents && !this.GetItemChanging())
                {
                    Module1.UnhookItemChanging(this.GetProxy());
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.ItemChanging event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.ItemChanging"/>
        [SpecialName]
        public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemChanging().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
            {
                m_ItemChanged = new WeakMulticastDelegate();
            }

            return m_ItemChanged;
        }

        /// <summary>Occurs when an item is changed in <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a></summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                bool hasEvents = (WeakMulticastDelegate)this.GetItemChanged();
                this.GetItemChanged().Add(value);

                if (!hasEvents)
                {
                    Module1.HookItemChanged(this.GetProxy());
                }

                GC.KeepAlive(this);
            }

            remove
            {
                bool hasEvents = this.GetItemChanged();
                this.GetItemChanged().Remove(value);

                if (hasEvents && !this.GetItemChanged())
                {
                    Module1.UnhookItemChanged(this.GetProxy());
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.ItemChanged event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.ItemChanged"/>
        [SpecialName]
        public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemChanged().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
            {
                m_ItemRemoving = new WeakMulticastDelegate();
            }

            return m_ItemRemoving;
        }

        /// <summary>Occurs when an item is removing from <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a></summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hasEvents = (WeakMulticastDelegate)this.GetItemRemoving();
                this.GetItemRemoving().Add(value);

                if (!hasEvents)
                {
                    Module1.HookItemRemoving(this.GetProxy());
                }

                GC.KeepAlive(this);
            }

            remove
            {
                bool hasEvents = this.GetItemRemoving();
                this.GetItemRemoving().Remove(value);

                if (hasEvents && !this.GetItemRemoving())
                {
                    Module1.UnhookItemRemoving(this.GetProxy());
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.ItemRemoving event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.ItemRemoving"/>
        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemRemoving().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
            {
                m_ItemRemoved = new WeakMulticastDelegate();
            }

            return m_ItemRemoved;
        }

        /// <summary>Occurs when an item is removed from <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a></summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hasEvents = (WeakMulticastDelegate)this.GetItemRemoved();
                this.GetItemRemoved().Add(value);

                if (!hasEvents)
                {
                    Module1.HookItemRemoved(this.GetProxy());
                }

                GC.KeepAlive(this);
            }

            remove
            {
                bool hasEvents = this.GetItemRemoved();
                this.GetItemRemoved().Remove(value);

                if (hasEvents && !this.GetItemRemoved())
                {
                    Module1.UnhookItemRemoved(this.GetProxy());
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.ItemRemoved event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.ItemRemoved"/>
        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetItemRemoved().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
            {
                m_Clearing = new WeakMulticastDelegate();
            }

            return m_Clearing;
        }

        /// <summary>Occurs when <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a> is clearing</summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                bool hasEvents = (WeakMulticastDelegate)this.GetClearing();
                this.GetClearing().Add(value);

                if (!hasEvents)
                {
                    Module1.HookClearing(this.GetProxy());
                }

                GC.KeepAlive(this);
            }

            remove
            {
                bool hasEvents = this.GetClearing();
                this.GetClearing().Remove(value);

                if (hasEvents && !this.GetClearing())
                {
                    Module1.UnhookClearing(this.GetProxy());
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.Clearing event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.Clearing"/>
        [SpecialName]
        public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetClearing().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>Event subscribers container</summary>
        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
            {
                m_Cleared = new WeakMulticastDelegate();
            }

            return m_Cleared;
        }

        /// <summary>Occurs when <a href="Jaltevio.IO.ReaderCollection.html">Jaltevio.IO.ReaderCollection</a> is cleared</summary>
        /// <remarks>
        /// <para>To avoid recieving the event this handler needs to be disposed or removed from the event invocation list</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.System.Collections.CollectionEventHandler"/>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                bool hasEvents = (WeakMulticastDelegate)this.GetCleared();
                this.GetCleared().Add(value);

                if (!hasEvents)
                {
                    Module1.HookCleared(this.GetProxy());
                }

                GC.KeepAlive(this);
            }

            remove
            {
                bool hasEvents = this.GetCleared();
                this.GetCleared().Remove(value);

                if (hasEvents && !this.GetCleared())
                {
                    Module1.UnhookCleared(this.GetProxy());
                }

				GC.KeepAlive(this);
			}
        }

        /// <summary>Raises the Jaltevio.IO.ReaderCollection.Cleared event</summary>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.Cleared"/>
        [SpecialName]
        public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.GetCleared().Invoke(new object[2] { sender, e });
            GC.KeepAlive(this);
        }

        #endregion
        #region IProxyContainer Members

        /// <summary>Gets the proxy</summary>
        /// <returns>Returns an the proxy</returns>
        /// <remarks>
        /// <para>For use by proxy container types</para>
        /// </remarks>
        /// <seealso cref="Jaltevio.Interop.IProxyContainer"/>
        internal unsafe NativeTemplateRecord27* GetProxy()
        {
            // The pointer is only as valid as the handle; after Dispose it no longer refers to a
            // live proxy.
            var proxy = m_proxy.Proxy();
			GC.KeepAlive(this);
            return proxy;
        }

        /// <summary>Gets the proxy container for <a href="Jaltevio.IO.ReaderCollection.html">ReaderCollection</a></summary>
        /// <remarks><para>For use by proxy containers</para></remarks>
        /// <seealso cref="Jaltevio.Interop.IProxyContainer"/>
        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                var proxy = m_proxy;
                // Creates the handle on first access, so the constructor's assignment through this
                // property always has a handle to write to.
                return proxy == null ? m_proxy = new TemplateProxyHandle3() : proxy;
            }
        }

        #endregion
        #region IDisposable Members

        /// <summary>Releases the unmanaged resources used by the ReaderCollection</summary>
        /// <overloads>Releases resources used by the ReaderCollection
        /// <para>Disposes of managed resources only</para>
        /// <para>Disposes of all resources</para>
        /// </overloads>
        /// <remarks>Delegates work to the Dispose(bool) protected method</remarks>
        /// <seealso cref="Jaltevio.IO.ReaderCollection.Dispose(bool)">Dispose(bool) Method</seealso>
        public void Dispose()
        {
            // The bool overload does the work; finalization is suppressed afterwards because the
            // native proxy has already been released.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <overloads>Releases resources used by the ReaderCollection
        /// <para>Disposes of managed resources only</para>
        /// <para>Disposes of all resources</para>
        /// </overloads>
        /// <summary>Releases the resources used by the ReaderCollection</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
        protected virtual unsafe void Dispose(bool disposing)
        {
            // The proxy is released only on an explicit Dispose; with disposing false nothing is
            // done here.
            if (disposing)
            {
                // Clearing the handle releases the native proxy; calls that need the proxy, such
                // as event subscription, must not follow this.
                ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
        }

        #endregion
    }
}
