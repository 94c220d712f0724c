using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Interop;

namespace Jaltevio.Images.Filtering.Kriging
{
    public partial class FunctionCollection : IProxyContainer, IFunctionCollection, ICollectionEvents, ISerializable, IDisposable
    {
        private bool m_dirty;
        private string m_itemsName;
        private string m_itemName;

        // Cctor:
        //-------
        
        /// <summary>
        /// Static class constructor. 
        /// </summary>
        static FunctionCollection()
        {
            // Setup library
            Library.Initialize();
        }
        
        // Methods:
        //---------
        
        public virtual void CopyTo(IFunction[] a, int index)
        {
            // Copies all items into a starting at position index, so a must hold index + Count
            // items.
            for (int i = 0; i < Count; i++)
            {
                a[index + i] = this[i];
            }
        }
        
        /// <summary>
        /// Always false, so callers may add, remove and clear through this collection.
        /// </summary>
        public virtual bool IsReadOnly
		{
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns an enumerator that iterates through a collection. 
        /// </summary>
        /// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
        public virtual IEnumerator<IFunction> GetEnumerator()
        {
            // Clearing the dirty flag here lets a new enumeration start after a change;
            // enumerators already running keep the item count they took at creation.
            m_dirty = false;
            return new FunctionCollection.Enumerator(this);
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection. 
        /// </summary>
        /// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Same reset as the typed enumerator, so both kinds of enumeration see the same dirty
            // state.
            m_dirty = false;
            return new FunctionCollection.Enumerator(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetUntypedEnumerator();
        }
        
        // Properties:
        //------------

        /// <summary>
        /// Gets the container name of the items in the collection.
        /// </summary>
        public virtual string ItemsName
        {
            get // Proxy Property Getter
            {
                // Falls back to "Items" when no container name was set or it was set to an empty
                // string.
                return string.IsNullOrEmpty(m_itemsName) ? "Items" : m_itemsName;
            }
            set // Proxy Property Setter
            {
                m_itemsName = value;
            }
        }

        /// <summary>
        /// Gets the item name in the collection.
        /// </summary>
        public virtual string ItemName
        {
            get // Proxy Property Getter
            {
                return m_itemName;
            }
            set // Proxy Property Setter
            {
                m_itemName = value;
                
                // Derives the container name from the item name only when none was set before,
                // e.g. "Function" gives "Functions"; an explicit ItemsName set earlier is kept.
                if (m_itemsName == null && value != null)
                {
                    m_itemsName = m_itemName + "s";
                }
                
                GC.KeepAlive(this);
            }
        }

        
        // Delegates&Events:
        //------------------
        
        /// <summary> 
        /// Handles the begin of an item adding
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs before an item is added to the collection.</remarks> 
        private WeakMulticastDelegate m_ItemAdding;

        /// <summary>
        /// Created lazily, so a collection nobody subscribes to allocates no delegate list.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }

        public virtual event CollectionEventHandler ItemAdding // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    // Reads the list state before the handler is added; the native signal is
                    // connected only when this was the first subscriber, so each handler is not
                    // connected twice.
                    bool fresh = (GetItemAdding());
                    (GetItemAdding()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_ItemAdding_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    // Reads the list state before removal; the native signal is disconnected only
                    // when the list goes from holding handlers to holding none.
                    bool last = (GetItemAdding());
                    (GetItemAdding()).Remove(value);
                    if (last == expected && (!(GetItemAdding()))) ValaLibrary_.FunctionCollection_disconnect_ItemAdding_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Invoked by the native side when it raises the event; handlers are held weakly, so a
        /// subscriber that was collected is not called.
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetItemAdding()).Invoke(args_); }
            GC.KeepAlive(this);
        }

        /// <summary> 
        /// Handles the end of an item adding
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs after an item has been added to the collection.</remarks> 
        private WeakMulticastDelegate m_ItemAdded;

        private WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
            {
                m_ItemAdded = new WeakMulticastDelegate();
            }
            return m_ItemAdded;
        }

        public virtual event CollectionEventHandler ItemAdded // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    bool fresh = (GetItemAdded());
                    (GetItemAdded()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_ItemAdded_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    bool last = (GetItemAdded());
                    (GetItemAdded()).Remove(value);
                    if (last == expected && (!(GetItemAdded()))) ValaLibrary_.FunctionCollection_disconnect_ItemAdded_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetItemAdded()).Invoke(args_); }
            GC.KeepAlive(this);
        }

        /// <summary> 
        /// Handles the begin of an item changing
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs before an item in the collection changed.</remarks> 
        private WeakMulticastDelegate m_ItemChanging;

        private WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
            {
                m_ItemChanging = new WeakMulticastDelegate();
            }
            return m_ItemChanging;
        }

        public virtual event CollectionEventHandler ItemChanging // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    bool fresh = (GetItemChanging());
                    (GetItemChanging()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_ItemChanging_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    bool last = (GetItemChanging());
                    (GetItemChanging()).Remove(value);
                    if (last == expected && (!(GetItemChanging()))) ValaLibrary_.FunctionCollection_disconnect_ItemChanging_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetItemChanging()).Invoke(args_); }
            GC.KeepAlive(this);
        }

        /// <summary> 
        /// Handles the end of an item changing
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs after an item in the collection changed.</remarks> 
        private WeakMulticastDelegate m_ItemChanged;

        private WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
            {
                m_ItemChanged = new WeakMulticastDelegate();
            }
            return m_ItemChanged;
        }

        public virtual event CollectionEventHandler ItemChanged // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    bool fresh = (GetItemChanged());
                    (GetItemChanged()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_ItemChanged_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    bool last = (GetItemChanged());
                    (GetItemChanged()).Remove(value);
                    if (last == expected && (!(GetItemChanged()))) ValaLibrary_.FunctionCollection_disconnect_ItemChanged_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetItemChanged()).Invoke(args_); }
            GC.KeepAlive(this);
        }

        /// <summary> 
        /// Handles the begin of an item removing
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs before an item is removed from the collection.</remarks> 
        private WeakMulticastDelegate m_ItemRemoving;

        private WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
            {
                m_ItemRemoving = new WeakMulticastDelegate();
            }
            return m_ItemRemoving;
        }

        public virtual event CollectionEventHandler ItemRemoving // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    bool fresh = (GetItemRemoving());
                    (GetItemRemoving()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_ItemRemoving_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    bool last = (GetItemRemoving());
                    (GetItemRemoving()).Remove(value);
                    if (last == expected && (!(GetItemRemoving()))) ValaLibrary_.FunctionCollection_disconnect_ItemRemoving_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetItemRemoving()).Invoke(args_); }
            GC.KeepAlive(this);
        }

        /// <summary> 
        /// Handles the end of an item removing
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs after an item has been removed from the collection.</remarks> 
        private WeakMulticastDelegate m_ItemRemoved;

        private WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
            {
                m_ItemRemoved = new WeakMulticastDelegate();
            }
            return m_ItemRemoved;
        }

        public virtual event CollectionEventHandler ItemRemoved // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    bool fresh = (GetItemRemoved());
                    (GetItemRemoved()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_ItemRemoved_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    bool last = (GetItemRemoved());
                    (GetItemRemoved()).Remove(value);
                    if (last == expected && (!(GetItemRemoved()))) ValaLibrary_.FunctionCollection_disconnect_ItemRemoved_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetItemRemoved()).Invoke(args_); }
            GC.KeepAlive(this);
        }

        /// <summary> 
        /// Handles the begin of a clearing
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs before a clear operation on the collection.</remarks> 
        private WeakMulticastDelegate m_Clearing;

        private WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
            {
                m_Clearing = new WeakMulticastDelegate();
            }
            return m_Clearing;
        }

        public virtual event CollectionEventHandler Clearing // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    bool fresh = (GetClearing());
                    (GetClearing()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_Clearing_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    bool last = (GetClearing());
                    (GetClearing()).Remove(value);
                    if (last == expected && (!(GetClearing()))) ValaLibrary_.FunctionCollection_disconnect_Clearing_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        [SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetClearing()).Invoke(args_); }
            GC.KeepAlive(this);
        }

        /// <summary> 
        /// Handles the end of a clearing
        /// </summary>
        /// <param name="sender">The instance, which fires the event</param>
        /// <param name="e">An instance of class <see cref="ICollectionEventArgs"/> that contains event data.</param>
        /// <remarks>This event occurs after a clear operation on the collection.</remarks> 
        private WeakMulticastDelegate m_Cleared;

        private WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
            {
                m_Cleared = new WeakMulticastDelegate();
            }
            return m_Cleared;
        }

        public virtual event CollectionEventHandler Cleared // Proxy Event Member
        {
            add
            {
                unsafe
                {
                    bool fresh = (GetCleared());
                    (GetCleared()).Add(value);
                    if (!fresh) ValaLibrary_.FunctionCollection_connect_Cleared_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                unsafe
                {
                    bool expected = true;
                    bool last = (GetCleared());
                    (GetCleared()).Remove(value);
                    if (last == expected && (!(GetCleared()))) ValaLibrary_.FunctionCollection_disconnect_Cleared_(GetProxy());
                    GC.KeepAlive(this);
                }
            }
        }

        [SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e) // Proxy Event Raiser
        {
            { object[] args_ = { sender, e, }; (GetCleared()).Invoke(args_); }
            GC.KeepAlive(this);
        }
        
        // ProxyContainer
        //---------------
        private Jaltevio.Interop.Template.DefaultProxyHandle m_proxy;
        /// <summary>
        /// Returns the native object backing this collection; KeepAlive keeps this wrapper alive
        /// until the pointer has been read.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeProxy* GetProxy()
        {
            Jaltevio.Interop.Template.NativeProxy* result = (Jaltevio.Interop.Template.NativeProxy*)m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
		{
            get
            {
                // Handle is created on first access, so ReleaseProxy and GetProxy both go through
                // a non-null handle.
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.DefaultProxyHandle();
                }
                
                return m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            // Setting the handle to zero detaches the wrapper from its native object; later calls
            // through GetProxy use that cleared handle.
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Copies items into a managed StrongCollection first so that XML output uses the shared
        /// collection format and the same ItemName as this collection.
        /// </summary>
        public virtual void WriteXml(XmlWriter w)
        {
            StrongCollection<IFunction> collection = null;
            IEnumerator<IFunction> enumerator = null;
            IFunction function = null;
            collection = new StrongCollection<IFunction>();
            collection.ItemName = ItemName;
            try
            {
                // Starting an enumeration clears the dirty flag, so writing XML resets the change
                // state of this collection.
                enumerator = ((IEnumerable<IFunction>)(this)).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    function = enumerator.Current;
                    collection.Add(function);
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            collection.WriteXml(w);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Items read are appended with Add, so existing items stay and each one raises the add
        /// events.
        /// </summary>
        public virtual void ReadXml(XmlReader r)
        {
            StrongCollection<IFunction> collection = null;
            IEnumerator<IFunction> enumerator = null;
            IFunction function = null;
            collection = new StrongCollection<IFunction>();
            // The item name must match the one used when writing, or the reader will not recognise
            // the item elements.
            collection.ItemName = ItemName;
            collection.ReadXml(r);
            enumerator = collection.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    function = enumerator.Current;
                    Add(function);
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the explicit Dispose path releases the native handle; there is no finalizer work
        /// here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                ReleaseProxy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Takes the item count once at creation, so items added later are not seen, and any change
        /// that sets the dirty flag makes MoveNext and Current throw.
        /// </summary>
        internal class Enumerator : IEnumerator<IFunction>
        {
            private int m_index;
            private int m_count;
            private FunctionCollection m_collection;

            public Enumerator(FunctionCollection collection)
            {
                m_index = -1;
                m_count = collection.Count;
                m_collection = collection;
            }

            private void ReleaseEnumerator()
            {
            }
            
            IFunction IEnumerator<IFunction>.Current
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
                // Fails fast once the collection is marked changed, rather than returning items
                // from a changed list.
                if (m_collection.m_dirty)
                {
                    throw new global::System.InvalidOperationException();
                }
                m_index++;
                return (m_index < m_count);
            }

            public virtual void Reset()
            {
                m_index = -1;
            }

            private IFunction GetCurrent()
            {
                bool expected = true;
                // Current is invalid before the first MoveNext, after the last item, or once the
                // collection is marked changed.
                if (m_index < 0 || m_index >= m_count || m_collection.m_dirty == expected) 
                {
                    throw new global::System.InvalidOperationException();
                }
                IFunction result = m_collection[m_index];
                
                GC.KeepAlive(this);
                return result;
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                    ReleaseEnumerator();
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
namespace Jaltevio.System.Template
{
    /// <summary>
    /// Eight-byte layout matches one 64-bit field, so the struct has the size of the native block
    /// it mirrors.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)][NativeCppClass]
    internal struct CppBlockP
    {
        private long m_data;

        [SpecialName]
        public static unsafe void Destroy(CppBlockP* block)
        {
            Module1.pao(block);
        }
    }
}
namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)][NativeCppClass]
    internal struct CppBlockS
    {
        private long m_data;

        [SpecialName]
        public static unsafe void Destroy(CppBlockS* block)
        {
            Module1.pas(block);
        }
    }
}
namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)][NativeCppClass]
    internal struct CppBlockT
    {
        private long m_data;

        [SpecialName]
        public static unsafe void Destroy(CppBlockT* block)
        {
            Module1.paq(block);
        }
    }
}
namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)][NativeCppClass]
    internal struct CppBlockU
    {
        private long m_data;

        [SpecialName]
        public static unsafe void Destroy(CppBlockU* block)
        {
            Module1.pam(block);
        }
    }
}
namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)][NativeCppClass]
    internal struct CppBlockV
    {
        private long m_data;

        [SpecialName]
        public static unsafe void Destroy(CppBlockV* block)
        {
            Module1.pai(block);
        }
    }
}
namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)][NativeCppClass]
    internal struct CppBlockW
    {
        private long m_data;

        [SpecialName]
        public static unsafe void Destroy(CppBlockW* block)
        {
            Module1.pak(block);
        }
    }
}
