/*
 * Wraps a native string collection through a proxy block, which the internal pointer constructor
 * builds and stores in a lazily created handle. A nested enumerator walks the items by index,
 * snapshotting Count and a generation number. GetEnumerator bumps that generation whenever m_dirty
 * is set, so enumerators made earlier throw on their next step. Each of the eight collection
 * events keeps its handlers in its own WeakMulticastDelegate. The native subscribe call is made
 * when a handler is added to a list that reads false, and the native unsubscribe when a removal
 * turns the list from true to false. WriteXml and ReadXml map the items to child elements named by
 * ItemName, inside an element named by ItemsName.
 */
namespace Jaltevio.System
{
    using Jaltevio;
    using Jaltevio.Commands;
    using Jaltevio.Interop;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using Jaltevio.System.Serialization.Xml;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Design;
    using global::System.Data;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Globalization;
    using global::System.Runtime;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Xml;
    
    public partial class StringCollection : global::Jaltevio.System.IStringCollection, ICollectionEvents, ISerializable, IProxyContainer, global::System.ICloneable, IDisposable
    {
        /// <summary>
        /// A fail-fast enumerator: it copies Count and m_generation at creation, walks indexes 0 to
        /// count-1 through the collection's indexer, and throws InvalidOperationException once the
        /// collection is dirty or its generation has moved.
        /// </summary>
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<string>
        {
            private int m_index;
            /// <summary>
            /// Count is read once at creation; MoveNext compares against this copy, not the live
            /// count.
            /// </summary>
            private int m_count;
            private int m_generation;
            private StringCollection m_collection;
            
            public Enumerator(StringCollection collection)
            {
                // -1 places the cursor before the first item, so Current throws until MoveNext has
                // run.
                this.m_index = -1;
                this.m_count = collection.Count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }
            
            private string GetCurrent()
            {
                int index = this.m_index;
                // Current is valid only inside the snapshot range and while the collection is
                // neither dirty nor in a new generation. For example, with a count of 2, Current
                // works at indexes 0 and 1 but throws before the first MoveNext (index -1) and
                // after MoveNext has returned false (index 2).
                if (index >= 0 && index < this.m_count && this.m_collection.m_dirty == false && this.m_collection.m_generation == m_generation)
                {
                    StringCollection stringCollection = this.m_collection;
                    string result = stringCollection[index];
                    GC.KeepAlive(this);
                    return result;
                }
                
                throw new InvalidOperationException();
            }
            
            string global::System.Collections.Generic.IEnumerator<string>.Current
            {
            	get
            	{
            		return this.GetCurrent();
            	}
            }
            
            /// <summary>
            /// The generic and non-generic Current both go through GetCurrent, so they throw in the
            /// same cases.
            /// </summary>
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
                // Checked before advancing, so a stale enumerator throws even when it is already
                // past the end.
                if (this.m_collection.m_dirty || this.m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                
                // Advances first, then compares. With a count of 3, successive calls return true
                // at 0, 1 and 2 and false at 3; each further call keeps advancing and keeps
                // returning false.
                return (this.m_index = this.m_index + 1) < this.m_count;
            }
            
            public virtual void Reset()
            {
                // Rewinds without re-checking m_dirty or the generation; the next MoveNext
                // performs those checks.
                this.m_index = -1;
            }
            
            /// <summary>
            /// The enumerator holds no resources, so disposing it does nothing beyond suppressing
            /// finalization.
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
        
        // Members
        private string m_itemsName;
        private string m_itemName;
        /// <summary>
        /// Read by every enumerator and cleared by GetEnumerator and GetUntypedEnumerator. While it
        /// is set, every existing enumerator throws.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Each enumerator keeps a copy and throws on a mismatch. It only moves forward, by one
        /// each time an enumerator is created while m_dirty is set.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// One handler list per event; each is created on first use by its matching Get accessor.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate m_Cleared;
        
        /// <summary> A proxy handle to the unmanaged Jaltevio::System::StringCollection Interop. </summary>
        private global::Jaltevio.Interop.Template.StringCollectionHandle m_proxy;
        
        public virtual string ItemsName
        {
            get
            {
                // For example, if ItemsName was set to "" it still reads back as "Items", and XML
                // uses that element name.
                if (string.IsNullOrEmpty(this.m_itemsName))
                {
                    return "Items";
                }
                
                return this.m_itemsName;
            }
            set
            {
                // Stored as given, null included; the fallback happens only in the getter.
                this.m_itemsName = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new global::Jaltevio.Interop.Template.StringCollectionHandle();
                }
                
                return this.m_proxy;
            }
        }
        
        public virtual string ItemName
        {
            get
            {
                return this.m_itemName;
            }
            set
            {
                this.m_itemName = value;
                // The plural is derived only while m_itemsName is null. For example, setting
                // ItemName to "Tag" first gives ItemsName "Tags"; a later ItemName of "Label"
                // leaves it at "Tags". An empty but non-null m_itemsName also blocks the
                // derivation.
                if (this.m_itemsName == null && value != null)
                {
                    this.m_itemsName = this.m_itemName + "s";
                }
                
                GC.KeepAlive(this);
            }
        }

        public virtual bool IsReadOnly
        {
        	[return: MarshalAs(UnmanagedType.U1)]
        	get
        	{
        		// The collection always reports itself as writable.
        		return false;
        	}
        }
        
        /// <summary>
        /// Reads m_proxy directly, so the handle must exist; the event accessors below rely on
        /// m_proxy in the same way.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord45* GetProxy()
        {
            global::Jaltevio.Interop.Template.NativeTemplateRecord45* result = this.m_proxy.Proxy();
            
            GC.KeepAlive(this);
            return result;
        }
        
        // Unmanaged constructors
        internal unsafe StringCollection(global::Jaltevio_.System.Template.UnmanagedStringCollection* unmanagedObject)
        {
            // Set on the field rather than through ItemName, so no plural is derived: m_itemsName
            // stays null and ItemsName falls back to "Items".
            this.m_itemName = "Item";
            this.m_dirty = false;
            
            bool constructed = false;
            // The block is 160 bytes, and the delete in the finally block is given the same size.
            global::Jaltevio.Interop.Template.NativeTemplateRecord45* r = ((global::Jaltevio.Interop.Template.NativeTemplateRecord45*) Module1.@new(160));
            
            try
            {
                if (r != null)
                {
                    // Builds the proxy in the block around this wrapper and the native collection;
                    // constructed becomes true only if this call returns.
                    r = Module1.CreateStringCollectionProxy(r, this, unmanagedObject, 1);
                    constructed = true;
                }
                else
                {
                    constructed = true;
                    // A null allocation leaves the handle with a null pointer instead of raising
                    // an error.
                    r = ((global::Jaltevio.Interop.Template.NativeTemplateRecord45*) 0);
                }
            }
            finally
            {
                if (!constructed)
                {
                    // Runs only if CreateStringCollectionProxy threw; the block is freed and the
                    // exception leaves the constructor.
                    Module1.delete(r, 160);
                }
            }
            
            // ProxyHandle creates the handle on demand, so it exists before the pointer is stored.
            this.ProxyHandle.Handle = ((global::Jaltevio_.Interop.IProxy*) r);
            GC.KeepAlive(this);
        }
        
        static StringCollection()
        {
            // The runtime runs this once, before the first instance is created or any static
            // member is used, so Library.Initialize always precedes proxy creation by this class.
            Library.Initialize();
        }

        public virtual unsafe void CopyTo(string[] _array, int arrayIndex)
        {
            // The null and negative-index checks come first, before any item is read.
            if (_array == null)
            {
                throw new ArgumentNullException();
            }
            
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            
            // last is the last valid slot. An item that would land past it throws
            // ArgumentException, and by then earlier items have already been written to the array.
            int last = _array.Length - 1;
            int position = arrayIndex;
            // Goes through GetEnumerator, so copying also clears m_dirty and may advance
            // m_generation, invalidating enumerators made earlier.
            IEnumerator<string> enumerator = this.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    string str = enumerator.Current;
                    // For example, with a 3-slot array, arrayIndex 1 and three items, slots 1 and
                    // 2 are filled and the third item throws. An empty collection never throws,
                    // even when arrayIndex is past the end.
                    if (position > last)
                    {
                        throw new ArgumentException();
                    }
                    
                    _array[position] = str;
                    position = position + 1;
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    // The enumerator is disposed even when ArgumentException is thrown mid-copy.
                    enumerator.Dispose();
                }
            }
            
            GC.KeepAlive(this);
        }
        
        public virtual IEnumerator<string> GetEnumerator()
        {
            // Creating an enumerator clears the dirty flag, and a change before it moves
            // m_generation on, so older enumerators stay invalid.
            if (this.m_dirty)
                this.m_generation++;
            // For example, with m_generation 4 and m_dirty set, the generation becomes 5:
            // enumerators holding 4 fail and the new one holds 5. With the flag clear, the
            // generation stays the same and earlier enumerators remain valid.
            this.m_dirty = false;
            return new StringCollection.Enumerator(this);
        }
        
        /// <summary>
        /// Same invalidation step as GetEnumerator, but the enumerator is returned as the
        /// non-generic interface.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new StringCollection.Enumerator(this);
        }
        
        IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic IEnumerable routes here, so a foreach over the untyped interface
            // also clears m_dirty.
            return this.GetUntypedEnumerator();
        }
        
        /// <summary>
        /// Lazily creates the handler list, so the event accessors and raise_ItemAdding never see
        /// null.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (this.m_ItemAdding == null)
            {
                this.m_ItemAdding = new WeakMulticastDelegate();
            }
            
            return this.m_ItemAdding;
        }
        
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                // The list's bool conversion decides native subscription. When it reads false
                // before the add, the handler is stored and Module1.SubscribeItemAdding is called;
                // otherwise only the managed list grows. m_proxy is read directly, so the handle
                // must already exist.
                if (!(bool)this.GetItemAdding())
                {
                    this.GetItemAdding().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemAdding(ptr);
                }
                else
                {
                    this.GetItemAdding().Add(value);
                }
                
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // Unsubscribes natively only when the list reads true before the removal and false
                // after it. Removing from a list that already reads false only touches the managed
                // list.
                if ((bool)this.GetItemAdding() == expected)
                {
                    this.GetItemAdding().Remove(value);
                    if (!(bool)this.GetItemAdding())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemAdding(ptr);
                    }
                }
                else
                {
                    this.GetItemAdding().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // Packs sender and e, in that order, into the argument array for Invoke; going through
            // GetItemAdding creates an empty list if none exists yet.
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetItemAdding().Invoke(args);
            GC.KeepAlive(this);
        }
        
        private WeakMulticastDelegate GetItemAdded()
        {
            if (this.m_ItemAdded == null)
            {
                this.m_ItemAdded = new WeakMulticastDelegate();
            }
            
            return this.m_ItemAdded;
        }
        
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                // Same rule as ItemAdding: Module1.SubscribeItemAdded is called only when the list
                // reads false before the add.
                if (!(bool)this.GetItemAdded())
                {
                    this.GetItemAdded().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemAdded(ptr);
                }
                else
                {
                    this.GetItemAdded().Add(value);
                }
                
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // UnsubscribeItemAdded is called only on the list's true-to-false transition
                // during a removal.
                if ((bool)this.GetItemAdded() == expected)
                {
                    this.GetItemAdded().Remove(value);
                    if (!(bool)this.GetItemAdded())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemAdded(ptr);
                    }
                }
                else
                {
                    this.GetItemAdded().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            // Like every raise_ method here, this passes (sender, e) and creates the list first if
            // needed.
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetItemAdded().Invoke(args);
            GC.KeepAlive(this);
        }
        
        private WeakMulticastDelegate GetItemChanging()
        {
            if (this.m_ItemChanging == null)
            {
                this.m_ItemChanging = new WeakMulticastDelegate();
            }
            
            return this.m_ItemChanging;
        }
        
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                // SubscribeItemChanging is called only when the list reads false before this
                // handler is added.
                if (!(bool)this.GetItemChanging())
                {
                    this.GetItemChanging().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemChanging(ptr);
                }
                else
                {
                    this.GetItemChanging().Add(value);
                }

                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // The native unsubscribe happens only when this removal turns the list from true
                // to false.
                if ((bool)this.GetItemChanging() == expected)
                {
                    this.GetItemChanging().Remove(value);
                    if (!(bool)this.GetItemChanging())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemChanging(ptr);
                    }
                }
                else
                {
                    this.GetItemChanging().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetItemChanging().Invoke(args);
            GC.KeepAlive(this);
        }
        
        private WeakMulticastDelegate GetItemChanged()
        {
            if (this.m_ItemChanged == null)
            {
                this.m_ItemChanged = new WeakMulticastDelegate();
            }
            
            return this.m_ItemChanged;
        }
        
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                // The native SubscribeItemChanged call is made only when the list reads false
                // before the add.
                if (!(bool)this.GetItemChanged())
                {
                    this.GetItemChanged().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemChanged(ptr);
                }
                else
                {
                    this.GetItemChanged().Add(value);
                }
                
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // UnsubscribeItemChanged runs only when the list goes from true to false during
                // this removal.
                if ((bool)this.GetItemChanged() == expected)
                {
                    this.GetItemChanged().Remove(value);
                    if (!(bool)this.GetItemChanged())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemChanged(ptr);
                    }
                }
                else
                {
                    this.GetItemChanged().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetItemChanged().Invoke(args);
            GC.KeepAlive(this);
        }
        
        private WeakMulticastDelegate GetItemRemoving()
        {
            if (this.m_ItemRemoving == null)
            {
                this.m_ItemRemoving = new WeakMulticastDelegate();
            }
            
            return this.m_ItemRemoving;
        }
        
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                // SubscribeItemRemoving is called only for an add to a list that reads false.
                if (!(bool)this.GetItemRemoving())
                {
                    this.GetItemRemoving().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemRemoving(ptr);
                }
                else
                {
                    this.GetItemRemoving().Add(value);
                }
                
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // The native side is unsubscribed only when the list reads true before this
                // removal and false after it.
                if ((bool)this.GetItemRemoving() == expected)
                {
                    this.GetItemRemoving().Remove(value);
                    if (!(bool)this.GetItemRemoving())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemRemoving(ptr);
                    }
                }
                else
                {
                    this.GetItemRemoving().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetItemRemoving().Invoke(args);
            GC.KeepAlive(this);
        }
        
        private WeakMulticastDelegate GetItemRemoved()
        {
            if (this.m_ItemRemoved == null)
            {
                this.m_ItemRemoved = new WeakMulticastDelegate();
            }
            
            return this.m_ItemRemoved;
        }
        
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                // Module1.SubscribeItemRemoved runs only when the list reads false before the
                // handler is stored.
                if (!(bool)this.GetItemRemoved())
                {
                    this.GetItemRemoved().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemRemoved(ptr);
                }
                else
                {
                    this.GetItemRemoved().Add(value);
                }
                
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // UnsubscribeItemRemoved is called only on the true-to-false transition caused by
                // this removal.
                if ((bool)this.GetItemRemoved() == expected)
                {
                    this.GetItemRemoved().Remove(value);
                    if (!(bool)this.GetItemRemoved())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemRemoved(ptr);
                    }
                }
                else
                {
                    this.GetItemRemoved().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetItemRemoved().Invoke(args);
            GC.KeepAlive(this);
        }
        
        private WeakMulticastDelegate GetClearing()
        {
            if (this.m_Clearing == null)
            {
                this.m_Clearing = new WeakMulticastDelegate();
            }
            
            return this.m_Clearing;
        }
        
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                // SubscribeClearing is called only when adding to a list that reads false.
                if (!(bool)this.GetClearing())
                {
                    this.GetClearing().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeClearing(ptr);
                }
                else
                {
                    this.GetClearing().Add(value);
                }
                
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // The native unsubscribe for Clearing happens only when this removal turns the
                // list from true to false.
                if ((bool)this.GetClearing() == expected)
                {
                    this.GetClearing().Remove(value);
                    if (!(bool)this.GetClearing())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeClearing(ptr);
                    }
                }
                else
                {
                    this.GetClearing().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetClearing().Invoke(args);
            GC.KeepAlive(this);
        }
        
        private WeakMulticastDelegate GetCleared()
        {
            if (this.m_Cleared == null)
            {
                this.m_Cleared = new WeakMulticastDelegate();
            }
            
            return this.m_Cleared;
        }
        
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                // SubscribeCleared is reached only when the list reads false before the add.
                if (!(bool)this.GetCleared())
                {
                    this.GetCleared().Add(value);
                    global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeCleared(ptr);
                }
                else
                {
                    this.GetCleared().Add(value);
                }
                
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // UnsubscribeCleared is called only when the list reads true before this removal
                // and false after it.
                if ((bool)this.GetCleared() == expected)
                {
                    this.GetCleared().Remove(value);
                    if (!(bool)this.GetCleared())
                    {
                        global::Jaltevio.Interop.Template.NativeTemplateRecord45* ptr = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeCleared(ptr);
                    }
                }
                else
                {
                    this.GetCleared().Remove(value);
                }
                
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[]
            {
                sender,
                e
            };
            this.GetCleared().Invoke(args);
            GC.KeepAlive(this);
        }
        
        public virtual void WriteXml(XmlWriter w)
        {
            // For example, items "a" and "b" with the names set by the native constructor are
            // written as <Items><Item>a</Item><Item>b</Item></Items>.
            w.WriteStartElement(this.ItemsName);
            // Uses GetEnumerator, so serializing also clears m_dirty and can invalidate
            // enumerators made earlier.
            IEnumerator<string> enumerator = this.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    // Child elements use the m_itemName field directly, while the wrapper element
                    // goes through ItemsName and its "Items" fallback.
                    w.WriteElementString(this.m_itemName, current);
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            
            // Forces an explicit end tag even for an empty collection, writing <Items></Items>
            // rather than <Items />, so a reader sees the closing tag right after the start tag.
            w.WriteFullEndElement();
            GC.KeepAlive(this);
        }
        
        public virtual void ReadXml(XmlReader r)
        {
            // Throws XmlException unless the current element has the name ItemsName reports, which
            // falls back to "Items" when the name is empty or unset.
            r.ReadStartElement(this.ItemsName);
            
            // An EndElement right after the start tag means there are no items. Otherwise each
            // pass reads one child named m_itemName and appends its text through Add, until the
            // closing tag is reached.
            if (r.NodeType != XmlNodeType.EndElement)
            {
                do
                {
                    // ReadElementString throws XmlException if a child has a different name or
                    // contains child elements; items read before the failure have already been
                    // added and remain in the collection.
                    this.Add(r.ReadElementString(this.m_itemName));
                }
                while (r.NodeType != XmlNodeType.EndElement);
            }

            // Consumes the wrapper's closing tag, so the reader ends up positioned after the
            // collection.
            r.ReadEndElement();
            GC.KeepAlive(this);
        }
        
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Only the handle's pointer is cleared; the event handler lists are left as they
                // are. When disposing is false, nothing happens.
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
