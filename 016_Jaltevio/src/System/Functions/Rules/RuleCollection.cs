/*
 * Wraps a native rule collection as a managed IRuleCollection with enumeration, eight change
 * events and a proxy handle. The constructor wraps an unmanaged collection in a proxy held in a
 * 160-byte native block. Each enumerator takes a snapshot of Count and of a generation number;
 * GetEnumerator bumps the generation when m_dirty is set, so older enumerators throw. Each event
 * keeps its handlers in a WeakMulticastDelegate created on first use, and calls one of a pair of
 * Module1 functions with the proxy when that delegate's bool value flips on subscribe or
 * unsubscribe. The matching raise_ method passes sender and arguments to the handlers. Apply
 * forwards to a three-argument overload.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Classification;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Functions.Rules;
using Jaltevio.System.Template;
using Object = global::System.Object;


namespace Jaltevio.System.Functions.Rules
{
    #region IRuleCollection

    public partial class RuleCollection : IRuleCollection, ICollectionEvents, IProxyContainer, IDisposable
    {
        #region Constructors

        static RuleCollection ()
        {
            // Force the initialization of the unmanaged module
            Library.Initialize ();
        }

        #region Private

        /// <summary>
        /// Starts with m_dirty false and lets Module1.bnfb build the proxy in a 160-byte block; a
        /// null allocation leaves a null proxy.
        /// </summary>
        internal unsafe RuleCollection (NativeRuleCollectionObject* unmanagedObject)
        {
            m_dirty = false;
            NativeTemplateRecord43* memory = (NativeTemplateRecord43*)Module1.@new(160ul);
            NativeTemplateRecord43* proxy = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                    proxy = Module1.bnfb(memory, this, unmanagedObject, 1);
                constructed = true;
            }
            finally
            {
                // The block is freed only when bnfb threw; otherwise it stays with the proxy.
                if (!constructed)
                    Module1.delete((void*)memory, 160ul);
            }
            // Goes through ProxyHandle so that m_proxy exists before any event accessor or
            // GetProxy dereferences it.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        }

        #endregion

        /// <summary>
        /// While true, MoveNext and Current on every existing enumerator throw, and the next
        /// GetEnumerator call bumps m_generation.
        /// </summary>
        bool m_dirty;
        /// <summary>
        /// Incremented by GetEnumerator when m_dirty is set; each enumerator copies it and fails
        /// once the two values differ.
        /// </summary>
        int m_generation;

        #endregion


        /// <summary>
        /// Copies all items into array starting at array[index];
        /// with index 2 and Count 5, array[2..6] gets items 0..4.
        /// </summary>
        public virtual void CopyTo ( IRule [] array, Int32 index)
        {
            // Copies by index through this[i]. The caller must pass a non-null array with room for
            // index + Count items, or the array access throws, possibly after some items were
            // already written. A Count of 0 copies nothing.
            Int32 i = 0;
            Int32 c = Count;

            while (i < c)
            {
                array[index + i] = this[i];
                i++;
            }
        }

        #region IList Members

        
        /// <summary>
        /// Always false, so callers see the collection as writable.
        /// </summary>
        public virtual Boolean IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get 
            {
                return false;
            }
        }
        #endregion

        #region IEnumerable<Rule> Members

        /// <summary>
        /// Example: with generation 0, enumerator A captures 0. After m_dirty becomes true, this
        /// call raises the generation to 1 and clears m_dirty, so the new enumerator captures 1
        /// while A's MoveNext sees 1 ≠ 0 and throws. Calling it while m_dirty is false leaves the
        /// generation unchanged.
        /// </summary>
        public virtual IEnumerator<IRule> GetEnumerator ()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// Same invalidation step as GetEnumerator, returned as a non-generic IEnumerator; both
        /// read and update the same m_generation.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator ()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic interface goes through GetUntypedEnumerator, so it gets the same
        /// generation bump.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator ()
        {
            return this.GetUntypedEnumerator();
        }

        #endregion

        #region Events


        /// <summary>
        /// Creates the ItemAdding handler list on first use; the accessors and raise_ItemAdding all
        /// go through here, so m_ItemAdding is never read while null.
        /// </summary>
        WeakMulticastDelegate GetItemAdding ()
        {
            if (Object.ReferenceEquals (m_ItemAdding,  null))
                m_ItemAdding = new WeakMulticastDelegate ();

            return m_ItemAdding;
        }
        WeakMulticastDelegate m_ItemAdding;

        /// <summary>
        /// Occurs when an item is being added to the collection.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            // This local dirty concerns only the handler list, not m_dirty. It is true when the
            // list converts to false before the add, and only then is Module1.bnfa called with the
            // proxy. Adds made while the list already converts to true make no native call.
            add
            {
                bool dirty = !(bool)GetItemAdding();

                GetItemAdding().Add( value );

                if ( dirty )
                {
                    Module1.bnfa( m_proxy.Proxy() );
                }
            }
            // Calls Module1.bnez only when the list converted to true before the remove and to
            // false after it, the reverse of the add case. Removing from a list that already
            // converts to false makes no call.
            remove
            {
                bool clear = (bool)GetItemAdding();

                GetItemAdding().Remove( value );

                if ( clear && !(bool)GetItemAdding() )
                {
                    Module1.bnez( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the ItemAdding event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="ItemAdding"/>
        public virtual void raise_ItemAdding(
            Object sender, 
            ICollectionEventArgs e)
        {
            // Handlers receive the sender and the event arguments in this order as a two-element
            // array. Raising before any subscription first creates the handler list.
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetItemAdding().Invoke ( args );
        }

        /// <summary>
        /// Handler list for ItemAdded, created on first use like the ItemAdding one.
        /// </summary>
        WeakMulticastDelegate GetItemAdded ()
        {
            if (Object.ReferenceEquals (m_ItemAdded,  null))
                m_ItemAdded = new WeakMulticastDelegate ();

            return m_ItemAdded;
        }
        WeakMulticastDelegate m_ItemAdded;

        /// <summary>
        /// Occurs after an item has been added to the collection.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            // Follows the ItemAdding pattern: Module1.bney runs only when this add turns the
            // list's bool value from false to true.
            add
            {
                bool dirty = !(bool)GetItemAdded();

                GetItemAdded().Add( value );

                if ( dirty )
                {
                    Module1.bney( m_proxy.Proxy() );
                }
            }
            // Module1.bnex runs only when this remove turns the list's bool value from true to
            // false.
            remove
            {
                bool clear = (bool)GetItemAdded();

                GetItemAdded().Remove( value );

                if ( clear && !(bool)GetItemAdded() )
                {
                    Module1.bnex( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the ItemAdded event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="ItemAdded"/>
        public virtual void raise_ItemAdded(
            Object sender, 
            ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetItemAdded().Invoke ( args );
        }

        /// <summary>
        /// Handler list for ItemChanging, created on first use.
        /// </summary>
        WeakMulticastDelegate GetItemChanging ()
        {
            if (Object.ReferenceEquals (m_ItemChanging,  null))
                m_ItemChanging = new WeakMulticastDelegate ();

            return m_ItemChanging;
        }
        WeakMulticastDelegate m_ItemChanging;

        /// <summary>
        /// Occurs when an item is changing.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            // Module1.bnes is called only on the false-to-true change of the handler list's bool
            // value.
            add
            {
                bool dirty = !(bool)GetItemChanging();

                GetItemChanging().Add( value );

                if ( dirty )
                {
                    Module1.bnes( m_proxy.Proxy() );
                }
            }
            // Module1.bner is called only on the true-to-false change after a remove.
            remove
            {
                bool clear = (bool)GetItemChanging();

                GetItemChanging().Remove( value );

                if ( clear && !(bool)GetItemChanging() )
                {
                    Module1.bner( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the ItemChanging event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="ItemChanging"/>
        public virtual void raise_ItemChanging(
            Object sender, 
            ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetItemChanging().Invoke ( args );
        }

        /// <summary>
        /// Handler list for ItemChanged, created on first use.
        /// </summary>
        WeakMulticastDelegate GetItemChanged ()
        {
            if (Object.ReferenceEquals (m_ItemChanged,  null))
                m_ItemChanged = new WeakMulticastDelegate ();

            return m_ItemChanged;
        }
        WeakMulticastDelegate m_ItemChanged;

        /// <summary>
        /// Occurs after an item has been changed.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            // Module1.bneq runs on the first change to true, as for the other events.
            add
            {
                bool dirty = !(bool)GetItemChanged();

                GetItemChanged().Add( value );

                if ( dirty )
                {
                    Module1.bneq( m_proxy.Proxy() );
                }
            }
            // Module1.bnep runs on the change back to false.
            remove
            {
                bool clear = (bool)GetItemChanged();

                GetItemChanged().Remove( value );

                if ( clear && !(bool)GetItemChanged() )
                {
                    Module1.bnep( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the ItemChanged event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="ItemChanged"/>
        public virtual void raise_ItemChanged(
            Object sender, 
            ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetItemChanged().Invoke ( args );
        }

        WeakMulticastDelegate GetItemRemoving ()
        {
            if (Object.ReferenceEquals (m_ItemRemoving,  null))
                m_ItemRemoving = new WeakMulticastDelegate ();

            return m_ItemRemoving;
        }
        WeakMulticastDelegate m_ItemRemoving;

        /// <summary>
        /// Occurs when an item is being removed from the collection.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            // Module1.bnew runs only when this add turns the ItemRemoving list's bool value to
            // true.
            add
            {
                bool dirty = !(bool)GetItemRemoving();

                GetItemRemoving().Add( value );

                if ( dirty )
                {
                    Module1.bnew( m_proxy.Proxy() );
                }
            }
            // Module1.bnev runs only when this remove turns it back to false.
            remove
            {
                bool clear = (bool)GetItemRemoving();

                GetItemRemoving().Remove( value );

                if ( clear && !(bool)GetItemRemoving() )
                {
                    Module1.bnev( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the ItemRemoving event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="ItemRemoving"/>
        public virtual void raise_ItemRemoving(
            Object sender, 
            ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetItemRemoving().Invoke ( args );
        }

        WeakMulticastDelegate GetItemRemoved ()
        {
            if (Object.ReferenceEquals (m_ItemRemoved,  null))
                m_ItemRemoved = new WeakMulticastDelegate ();

            return m_ItemRemoved;
        }
        WeakMulticastDelegate m_ItemRemoved;

        /// <summary>
        /// Occurs after an item has been removed from the collection.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            // Module1.bneu runs only on the false-to-true change of the ItemRemoved list.
            add
            {
                bool dirty = !(bool)GetItemRemoved();

                GetItemRemoved().Add( value );

                if ( dirty )
                {
                    Module1.bneu( m_proxy.Proxy() );
                }
            }
            // Module1.bnet runs only on the true-to-false change.
            remove
            {
                bool clear = (bool)GetItemRemoved();

                GetItemRemoved().Remove( value );

                if ( clear && !(bool)GetItemRemoved() )
                {
                    Module1.bnet( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the ItemRemoved event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="ItemRemoved"/>
        public virtual void raise_ItemRemoved(
            Object sender, 
            ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetItemRemoved().Invoke ( args );
        }

        WeakMulticastDelegate GetClearing ()
        {
            if (Object.ReferenceEquals (m_Clearing,  null))
                m_Clearing = new WeakMulticastDelegate ();

            return m_Clearing;
        }
        WeakMulticastDelegate m_Clearing;

        /// <summary>
        /// Occurs when the collection is about to be cleared.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            // Module1.bneo runs only when the Clearing list's bool value becomes true.
            add
            {
                bool dirty = !(bool)GetClearing();

                GetClearing().Add( value );

                if ( dirty )
                {
                    Module1.bneo( m_proxy.Proxy() );
                }
            }
            // Module1.bnen runs only when it becomes false after a remove.
            remove
            {
                bool clear = (bool)GetClearing();

                GetClearing().Remove( value );

                if ( clear && !(bool)GetClearing() )
                {
                    Module1.bnen( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the Clearing event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="Clearing"/>
        public virtual void raise_Clearing(
            Object sender, 
            ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetClearing().Invoke ( args );
        }

        WeakMulticastDelegate GetCleared ()
        {
            if (Object.ReferenceEquals (m_Cleared,  null))
                m_Cleared = new WeakMulticastDelegate ();

            return m_Cleared;
        }
        WeakMulticastDelegate m_Cleared;

        /// <summary>
        /// Occurs after the collection has been cleared.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            // Module1.bnem runs only when the Cleared list's bool value becomes true.
            add
            {
                bool dirty = !(bool)GetCleared();

                GetCleared().Add( value );

                if ( dirty )
                {
                    Module1.bnem( m_proxy.Proxy() );
                }
            }
            // Module1.bnel runs only when it becomes false after a remove.
            remove
            {
                bool clear = (bool)GetCleared();

                GetCleared().Remove( value );

                if ( clear && !(bool)GetCleared() )
                {
                    Module1.bnel( m_proxy.Proxy() );
                }
            }
        }

        /// <summary> 
        /// Raises the Cleared event.
        /// </summary>
        /// <param name="e">arguments for the event. </param>
        /// <see cref="Cleared"/>
        public virtual void raise_Cleared(
            Object sender, 
            ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args [0] = sender;
            args [1] = e;

            GetCleared().Invoke ( args );
        }



        #endregion

        #region IEnumerator
        /// <summary>
        /// Walks the collection by index over a Count fixed when the enumerator is created. It
        /// keeps the collection's generation from that moment and refuses to move or read once the
        /// collection is dirty or the generation has moved on.
        /// </summary>
        internal class Enumerator : 
                IEnumerator<IRule>,
                IEnumerator
        {
            public Enumerator(RuleCollection collection)
            {
                // Starts before the first item, so Current throws until MoveNext has returned
                // true.
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            int m_index;
            int m_count;
            int m_generation;
            RuleCollection m_collection;

            #region IEnumerator<IRule> Members
            IRule IEnumerator<IRule>.Current
            {
                get { return this.GetCurrent(); }
            }
            #endregion

            #region IEnumerator Members

            public virtual object Current
            {
                get { return this.GetCurrent(); }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // The check runs before the index moves, so an invalidated enumerator throws
                // rather than returning false, even after it has reached the end.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    throw new InvalidOperationException();

                // Example: with m_count 3, calls return true for indexes 0, 1 and 2, then false at
                // 3. Further calls keep increasing m_index and keep returning false.
                return ++m_index < m_count;
            }

            public virtual void Reset()
            {
                // Only rewinds the index; the count and generation snapshots are kept, so a dirty
                // or newer collection still makes MoveNext throw.
                m_index = -1;
            }

            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"),
             SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
            private IRule GetCurrent()
            {
                // Both the range check and the freshness check must pass. Reading before MoveNext,
                // after the end, or after invalidation throws InvalidOperationException.
                if (m_index >= 0 && m_index < m_count)
                {
                    if (!m_collection.m_dirty && m_collection.m_generation == m_generation)
                    {
                        // Fetches the item from the collection's indexer at read time, not from a
                        // copy made when enumeration began.
                        return m_collection[m_index];
                    }
                }

                throw new InvalidOperationException();
            }

            #endregion
            
            #region IDisposable Members

            /// <summary>
            /// The enumerator holds no handle, so disposal has nothing to release.
            /// </summary>
            protected virtual void Dispose (
                [MarshalAs(UnmanagedType.U1)]
                Boolean disposing)
            {
            }

            /// <summary>
            /// Disposes of the object, releasing all associated unmanaged resources.
            /// </summary>
            public void Dispose()
            {
                this.Dispose(true);

                GC.SuppressFinalize(this);
            }

            #endregion
        }
        #endregion

        #region IProxyContainer

        /// <summary>
        /// Reads m_proxy directly, so it is valid only after the constructor has set it through
        /// ProxyHandle.
        /// </summary>
        internal unsafe NativeTemplateRecord43* GetProxy()
        {
            NativeTemplateRecord43* proxy = m_proxy.Proxy ();
            return proxy;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            // Creates the RuleCollectionProxyHandle on first read.
            get
            {
                if (Object.ReferenceEquals (m_proxy,  null))
                    m_proxy = new RuleCollectionProxyHandle ();
                return m_proxy;
            }
        }
        RuleCollectionProxyHandle m_proxy;

        #endregion

        #region IDisposable

        [SuppressMessage("Microsoft.Design", "CA2213:DisposableFieldsShouldBeDisposed", MessageId="m_proxy")]
        protected virtual unsafe void Dispose (
            [MarshalAs(UnmanagedType.U1)]
            Boolean disposing)
        {
            // Clears the handle only on explicit disposal; the event handler lists and the
            // generation are left as they are.
            if (disposing)
            {
                ProxyHandle.Handle = null;
            }
        }
    
        /// <summary>
        /// Disposes of the object, releasing all associated unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion

        #region IRuleCollection

        /// <summary>
        /// Delegates to the three-argument Apply overload with false as the third argument; errors
        /// comes back through the same ref array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual Boolean Apply(
                Object[] args,
                ref Pair<Int32, String>[] errors)
        {
            return Apply (args, ref errors, false);
        }
        #endregion
    }
    #endregion
}

namespace Jaltevio.Interop.Template
{
    internal class RuleCollectionProxyHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets Handle as a NativeTemplateRecord43* for GetProxy and the event accessors.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord43* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord43*)Handle; }
        public RuleCollectionProxyHandle ()
        {
        }
    }
}
