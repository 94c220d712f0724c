/*
 * Wraps a native coordinate collection in a managed object that holds the native proxy in a safe
 * handle, enumerates items by index, reads and writes them as XML, and forwards eight collection
 * events. The internal constructor allocates a 160-byte native buffer and has Module1 build the
 * proxy in it around the given native object and this wrapper. The result is stored in
 * ProxyHandle, and later native calls take their pointer back from that handle. Each event keeps
 * managed handlers in a lazily created WeakMulticastDelegate. It calls Module1's Connect or
 * Disconnect function only when that list goes from empty to non-empty or back. Enumerators copy
 * Count and m_generation when made, and throw once the collection is dirty or the generation has
 * moved on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Serialization.Xml;
using Template = Jaltevio.Interop.Template;
using Jaltevio.Interop.Template ;

namespace Jaltevio.Geometry
{
    public partial class CoordinatesDCollection : ICoordinatesDCollection, ICollectionEvents, ISerializable, IProxyContainer, IDisposable
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is made or any static member
        /// is used, so Library.Initialize has run before any proxy is built.
        /// </summary>
        static CoordinatesDCollection()
        {
            Library.Initialize();
        }
    }
}

namespace Jaltevio.Geometry
{
    public partial class CoordinatesDCollection : ICoordinatesDCollection
    {
        
        /// <summary>
        /// Pairs this wrapper with an existing native object. The item names are set after the
        /// handle is stored, so ItemsName starts as "CoordinatesCollection" rather than the "Items"
        /// fallback, and ItemName starts as "Coordinates".
        /// </summary>
        internal unsafe CoordinatesDCollection(Jaltevio_.System.Template.NativeHandle47* unmanagedObject)
        {
            m_dirty = false;
            // The 160 bytes come from Module1.@new and are released with Module1.delete using the
            // same size, as the finally block does on failure.
            Template.NativeTemplateRecord14* unmanagedPointer = (Template.NativeTemplateRecord14*)Module1.@new(160ul);
            bool constructed = false;
            Template.NativeTemplateRecord14* ret;
            try
            {
                // A null allocation skips proxy creation and leaves ret null, so
                // ProxyHandle.Handle ends up null.
                if (unmanagedPointer != null)
                {
                    ret = Module1.CreateCollectionProxy(unmanagedPointer,this,unmanagedObject,1);
                }
                else
                {
                    ret = null;
                }
                // constructed becomes true only after CreateCollectionProxy returns. If that call
                // throws, the finally block frees the buffer before the exception propagates, and
                // nothing is stored in the handle.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)unmanagedPointer,160ul);
                }
            }
            // Goes through ProxyHandle, which recreates the handle if the field is null; every
            // later Proxy() call reads the pointer stored here.
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy *)ret;
            m_itemsName = "CoordinatesCollection";
            m_itemName = "Coordinates";
        }
        
        /// <summary>
        /// Copies all elements into array, starting at array[index]. With Count 3 and index 2,
        /// items 0, 1 and 2 land in array[2..4]. An empty collection copies nothing.
        /// </summary>
        public virtual void CopyTo(ICoordinatesD[] array,int index)
        {
            int i;
            // Count is read once, so the loop covers the number of items present when the copy
            // began, fetching each through the indexer.
            int count = Count;
            i = 0;
            if (i < count)
            {
                // j + i is the offset into the destination. It starts at index and rises by one
                // per item.
                int j = index;
                do
                {
                    array[(j + i)] = this[i];
                    ++i;
                } while (i < count);
            }
        }
        
        /// <summary>
        /// Always false, which matches ReadXml changing the contents through Clear and Add.
        /// </summary>
        public virtual bool IsReadOnly
        {
            // The bool return is marshalled as a single byte when it crosses to native code.
            [return:MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Starting an enumeration is what advances m_generation. If the collection is dirty, the
        /// counter rises and the flag clears, so the new enumerator starts clean while older ones
        /// keep failing. Example: enumerator A is taken at generation 0, then the collection is
        /// marked dirty, then GetEnumerator is called again. The generation becomes 1 and the flag
        /// is cleared, but A still throws on its next MoveNext because its copy is 0.
        /// </summary>
        public virtual global::System.Collections.Generic.IEnumerator<ICoordinatesD> GetEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new CoordinatesDCollection.Enumerator(this);
        }
        
        /// <summary>
        /// Does the same bookkeeping as the generic GetEnumerator, so non-generic callers also
        /// clear the dirty flag and bump the generation.
        /// </summary>
        public virtual IEnumerator GetUntypedEnumerator()
        {
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new CoordinatesDCollection.Enumerator(this);
        }
        
        /// <summary>
        /// Routes the non-generic IEnumerable path through GetUntypedEnumerator, so it gets the
        /// same generation handling.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetUntypedEnumerator();
        }
        
        /// <summary>
        /// Null and empty names both read back as "Items", but the field keeps the stored value,
        /// and WriteXml and ReadXml use the field, not this property.
        /// </summary>
        public virtual string ItemsName
        {
            get
            {
                string ret;
                if (string.IsNullOrEmpty(m_itemsName))
                {
                    ret = "Items";
                }
                else
                {
                    ret = m_itemsName;
                }
                return ret;
            }
            set
            {
                m_itemsName = value;
            }
        }
        
        public virtual string ItemName
        {
            get
            {
                return m_itemName;
            }
            set
            {
                m_itemName = value;
                // A plural is derived only when no items name is stored at all. For example, after
                // ItemsName = null, setting ItemName to "Point" gives "Points". An empty stored
                // name is not null, so it is kept, and a name stored here is never overwritten.
                // Setting ItemName to null leaves a null items name as it is.
                if (m_itemsName == (string)null)
                {
                    if (value != (string)null)
                    {
                        m_itemsName = string.Concat(m_itemName,"s");
                    }
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Creates the handler list on first use; the ItemAdding accessors and raise method all go
        /// through this, so they never see a null list.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }
        
        /// <summary>
        /// Native notifications are connected only for the first subscriber. The list's bool
        /// conversion is read before the add, and Module1.ConnectItemAdding runs only when it was
        /// false, so adding a second handler makes no native call.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemAdding()));
                GetItemAdding().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdding((Template.NativeTemplateRecord14*)unmanagedPointer);
                }
                // KeepAlive after the native call keeps this wrapper, and so its proxy handle,
                // from being collected while the raw pointer taken from m_proxy is still in use.
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemAdding()));
                GetItemAdding().Remove(value ) ;
                // Disconnects only on the change from having handlers to having none. With two
                // handlers, removing one leaves the native side connected, and removing the second
                // calls DisconnectItemAdding. A remove on an already empty list makes no native
                // call.
                if (((hadHandlers & true) && !(((bool)GetItemAdding())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer1 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdding((Template.NativeTemplateRecord14*)unmanagedPointer1);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Packs sender and e into a two-element array, which is what WeakMulticastDelegate.Invoke
        /// receives for the handlers' two parameters.
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemAdding(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdding().Invoke(args);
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
        
        /// <summary>
        /// Follows the ItemAdding rule with its own list. ConnectItemAdded runs when the list goes
        /// from empty to non-empty, and DisconnectItemAdded runs when the last handler leaves.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemAdded()));
                GetItemAdded().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer2 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdded((Template.NativeTemplateRecord14*)unmanagedPointer2);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemAdded()));
                GetItemAdded().Remove(value ) ;
                if (((hadHandlers & true) && !(((bool)GetItemAdded())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer3 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdded((Template.NativeTemplateRecord14*)unmanagedPointer3);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemAdded(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemAdded().Invoke(args);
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
        
        /// <summary>
        /// Follows the same transition rule through ConnectItemChanging and DisconnectItemChanging,
        /// so three adds followed by three removes make exactly one connect and one disconnect.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemChanging()));
                GetItemChanging().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer4 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanging((Template.NativeTemplateRecord14*)unmanagedPointer4);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemChanging()));
                GetItemChanging().Remove(value ) ;
                if (((hadHandlers & true) && !(((bool)GetItemChanging())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer5 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanging((Template.NativeTemplateRecord14*)unmanagedPointer5);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanging(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanging().Invoke(args);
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
        
        /// <summary>
        /// Has its own handler list and native hook pair, so subscribing to ItemChanging does not
        /// connect this event.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemChanged()));
                GetItemChanged().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer6 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanged((Template.NativeTemplateRecord14*)unmanagedPointer6);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemChanged()));
                GetItemChanged().Remove(value ) ;
                if (((hadHandlers & true) && !(((bool)GetItemChanged())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer7 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanged((Template.NativeTemplateRecord14*)unmanagedPointer7);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemChanged(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemChanged().Invoke(args);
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
        /// <summary>
        /// Follows the same transition rule. The pointer is read from m_proxy directly, not through
        /// ProxyHandle, relying on the field being created with the object.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemRemoving()));
                GetItemRemoving().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer8 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoving((Template.NativeTemplateRecord14*)unmanagedPointer8);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemRemoving()));
                GetItemRemoving().Remove(value ) ;
                if (((hadHandlers & true) && !(((bool)GetItemRemoving())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer9 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoving((Template.NativeTemplateRecord14*)unmanagedPointer9);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoving(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoving().Invoke(args);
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
        /// <summary>
        /// Follows the same rule for ItemRemoved, with handlers held in m_ItemRemoved.
        /// </summary>
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemRemoved()));
                GetItemRemoved().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer10 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoved((Template.NativeTemplateRecord14*)unmanagedPointer10);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetItemRemoved()));
                GetItemRemoved().Remove(value ) ;
                if (((hadHandlers & true) && !(((bool)GetItemRemoved())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer11 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoved((Template.NativeTemplateRecord14*)unmanagedPointer11);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_ItemRemoved(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetItemRemoved().Invoke(args);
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
        
        /// <summary>
        /// Follows the same rule for Clearing. Module1.ConnectClearing is called once, however many
        /// handlers are added after the first.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetClearing()));
                GetClearing().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer12 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectClearing((Template.NativeTemplateRecord14*)unmanagedPointer12);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetClearing()));
                GetClearing().Remove(value ) ;
                if (((hadHandlers & true) && !(((bool)GetClearing())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer13 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectClearing((Template.NativeTemplateRecord14*)unmanagedPointer13);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Passes the same two-element array as the other raise methods; the cast to object[]
        /// changes nothing.
        /// </summary>
        [SpecialName]
        public virtual void raise_Clearing(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetClearing().Invoke((object[])args);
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
        
        /// <summary>
        /// Follows the same rule for Cleared, with handlers held in m_Cleared.
        /// </summary>
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetCleared()));
                GetCleared().Add(value ) ;
                if (!(hadHandlers))
                {
                    Template.NativeTemplateRecord14* unmanagedPointer14 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.ConnectCleared((Template.NativeTemplateRecord14*)unmanagedPointer14);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool hadHandlers;
                hadHandlers = (((bool)GetCleared()));
                GetCleared().Remove(value ) ;
                if (((hadHandlers & true) && !(((bool)GetCleared())))) 
                {
                    Template.NativeTemplateRecord14* unmanagedPointer15 = m_proxy.Proxy() ;
                    GC.KeepAlive(this);
                    Module1.DisconnectCleared((Template.NativeTemplateRecord14*)unmanagedPointer15);
                }
                GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        public virtual void raise_Cleared(object sender,ICollectionEventArgs e)
        {
            object[] args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetCleared().Invoke((object[])args);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the raw pointer without checking it, so it is null after Dispose clears the
        /// handle. KeepAlive holds this wrapper until the pointer has been read.
        /// </summary>
        internal unsafe Template.NativeTemplateRecord14* GetProxy()
        {
            Template.NativeTemplateRecord14* ret = m_proxy.Proxy();
            GC.KeepAlive(this);
            return ret;
        }
    }
}

namespace Jaltevio.Geometry
{
    public partial class CoordinatesDCollection : ICoordinatesDCollection
    {
        /// <summary>
        /// Created with the object, so the constructor and event accessors can call m_proxy.Proxy()
        /// directly; ProxyHandle also recreates it if it is ever null.
        /// </summary>
        private Template.CollectionProxyHandle3 m_proxy = new Template.CollectionProxyHandle3();
        /// <summary>
        /// When true, live enumerators throw on MoveNext and Current, and the next GetEnumerator
        /// call clears it and bumps m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Counts enumerations started while dirty. Each enumerator copies it and throws once the
        /// copy differs.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// Wrapper element name for XML. It may be null, in which case the ItemsName getter reports
        /// "Items" and the ItemName setter may derive a plural.
        /// </summary>
        private string m_itemsName;
        private string m_itemName;
        /// <summary>
        /// One lazily created handler list per event, each built by its own Get method and null
        /// until first subscription or raise.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate m_Cleared;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Template.CollectionProxyHandle3();
                }
                return m_proxy;
            }
        }
    }
}

namespace Jaltevio.Geometry
{
    public partial class CoordinatesDCollection : ICoordinatesDCollection
    {
        
        /// <summary>
        /// Writes one wrapper element named by the field m_itemsName, so the "Items" fallback is
        /// not applied here. Each item goes through Helper.Write under ItemName with a null format
        /// provider.
        /// </summary>
        public virtual void WriteXml(global::System.Xml.XmlWriter w)
        {
            w.WriteStartElement(m_itemsName);
            // Enumerating through the generic interface runs GetEnumerator, which clears a dirty
            // flag and bumps m_generation before the walk. The enumerator is disposed in finally
            // even if a write throws.
            global::System.Collections.Generic.IEnumerator<ICoordinatesD> enumerator = ((global::System.Collections.Generic.IEnumerable<ICoordinatesD>)this).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ICoordinatesD item = enumerator.Current;
                    Jaltevio.System.Serialization.Xml.Helper.Write(w,item,ItemName,(IFormatProvider)null);
                }
            }
            finally
            {
                if (enumerator != (global::System.Collections.Generic.IEnumerator<ICoordinatesD>)null)
                {
                    enumerator.Dispose();
                }
            }
            // WriteFullEndElement gives an empty collection an explicit start and end tag pair
            // instead of a self-closing element, which is the shape ReadXml's EndElement check
            // looks for.
            w.WriteFullEndElement();
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Replaces the contents, because Clear runs before any reading. If a read fails partway,
        /// the collection keeps only the items added so far.
        /// </summary>
        public virtual void ReadXml(global::System.Xml.XmlReader r)
        {
            ICoordinatesD tmp = (ICoordinatesD)null;
            Clear();
            // The start tag must match m_itemsName as stored in the field, so WriteXml and ReadXml
            // agree as long as the name is not changed between them.
            r.ReadStartElement(m_itemsName);
            // An EndElement right after the start tag means there are no items. Otherwise each
            // pass reads one item, and the loop stops when the reader sits on the wrapper's end
            // tag, so two item elements give two Add calls before ReadEndElement.
            if (r.NodeType != global::System.Xml.XmlNodeType.EndElement)
            {
                do
                {
                    // A new object is made on each pass, so every Add gets its own instance.
                    // Helper.Read takes it by ref and may fill it or replace it before it is
                    // added.
                    tmp = new CoordinatesD(default(AxisEnum)) ;
                    Jaltevio.System.Serialization.Xml.Helper.Read(r,ref tmp,ItemName,(IFormatProvider)null);
                    Add(tmp);
                } while (r.NodeType != global::System.Xml.XmlNodeType.EndElement);
            }
            r.ReadEndElement();
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Only the disposing path clears the handle; with false, nothing happens here.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Calls GC.SuppressFinalize after Dispose(true) so the runtime does not run a finalizer
        /// for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

namespace Jaltevio.Geometry
{
    public partial class CoordinatesDCollection : ICoordinatesDCollection
    {
        /// <summary>
        /// Walks the collection by index through its indexer. It copies Count and m_generation once
        /// at creation, so items past the copied count are not visited, and any generation change
        /// makes it throw.
        /// </summary>
        internal class Enumerator : IEnumerator<ICoordinatesD>
        {
            private int m_index;
            private int m_count;
            private int m_generation;
            private CoordinatesDCollection m_collection;

            public Enumerator(CoordinatesDCollection collection)
            {
                // Starting at -1 puts the enumerator before the first item, so the first MoveNext
                // moves to 0.
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            ICoordinatesD IEnumerator<ICoordinatesD>.Current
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
            [return:MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                bool ret;
                // The check runs before moving, so a dirty collection, or one whose generation
                // changed since this enumerator was made, throws InvalidOperationException.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                // The index advances on every call, even past the end. With a count of 2, the
                // calls yield 0 true, 1 true, 2 false, then 3 false, and Current throws from index
                // 2 on.
                int nextIndex = m_index + 1;
                m_index = nextIndex;
                ret = Convert.ToBoolean(nextIndex < m_count);
                return ret;
            }
            
            /// <summary>
            /// Rewinds the index only. The count and generation copies are kept, so a stale
            /// enumerator still throws on its next MoveNext.
            /// </summary>
            public virtual void Reset()
            {
                m_index = -1;
            }
            
            private ICoordinatesD GetCurrent()
            {
                ICoordinatesD ret;
                // dirty holds true only for the comparison. The item is read only when the
                // collection is not dirty, the generation matches and the index lies between 0 and
                // count minus one. Every other case throws, including Current before the first
                // MoveNext.
                bool dirty = true;
                int index = m_index;
                if (index >= 0)
                {
                    if (index < m_count)
                    {
                        CoordinatesDCollection collection = m_collection;
                        if(collection.m_dirty != dirty && collection.m_generation == m_generation)
                        {
                            ret = collection[index];
                            GC.KeepAlive(this);
                            return ret;
                        }
                    }
                }
                throw new InvalidOperationException();
            }
            
            
            /// <summary>
            /// There is nothing to release, since the enumerator holds only counters and a
            /// reference to the collection.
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
