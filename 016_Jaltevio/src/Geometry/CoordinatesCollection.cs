/*
 * Exposes a natively backed list of ICoordinates as an enumerable, event-raising, XML-serializable
 * collection. The internal constructor builds a native record around an unmanaged object and
 * stores its pointer in a proxy handle, which the event hooks and GetProxy read back. Each of the
 * eight collection events keeps its subscribers in a lazily created WeakMulticastDelegate list.
 * The matching native hook is attached when that list's Boolean conversion was false before an
 * add, and detached when a remove turns it from true to false. Enumeration uses the nested
 * Enumerator, which snapshots Count and a generation number and throws once the collection is
 * marked dirty or the generation moves on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio_.System.Template;
using Jaltevio.System.Collections;
using System.Xml;
namespace Jaltevio.Geometry
{
    public partial class CoordinatesCollection : ICoordinatesCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.System.Serialization.Xml.ISerializable, Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        #region Proxy Implementation ()

        /// <summary>
        /// Holds the native record pointer set in the constructor. The attach and detach calls and
        /// GetProxy read it through Proxy(), and Dispose clears it.
        /// </summary>
        private Jaltevio.Interop.Template.ProxyHandleWrapper m_proxy = new Jaltevio.Interop.Template.ProxyHandleWrapper();
        /// <summary>
        /// m_dirty and m_generation together gate enumeration. Creating an enumerator while m_dirty
        /// is set bumps m_generation, and any Enumerator still holding an older generation then
        /// throws.
        /// </summary>
        private bool m_dirty;
        private int m_generation;
        /// <summary>
        /// These are the element names used by WriteXml and ReadXml. The constructor sets both, and
        /// the ItemName setter derives the plural only when this field is null.
        /// </summary>
        private string m_itemsName;
        private string m_itemName;
        /// <summary>
        /// There is one weak delegate list per event, and each stays null until its Get method
        /// first runs.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
        private Jaltevio.System.WeakMulticastDelegate m_Clearing;
        private Jaltevio.System.WeakMulticastDelegate m_Cleared;
        
        /// <summary>
        /// Runs Library.Initialize once, before the first instance is built or any static member is
        /// used.
        /// </summary>
        static CoordinatesCollection()
        {
            Library.Initialize();
        }
        
        internal unsafe CoordinatesCollection(Jaltevio_.System.Template.NativeHandle202* unmanagedObject)
        {

            this.m_dirty = false;
            // Requests a 160-byte block for the native record. If it comes back null, no record is
            // built and the proxy handle below is set to null.
            NativeTemplateRecord13* memory = (NativeTemplateRecord13*)Module1.@new(160ul);
            NativeTemplateRecord13* record;
            bool constructed = false;
            // If ConstructNativeRecord throws, constructed stays false and the finally block
            // returns the block to Module1.delete with the same size, so the exception propagates
            // without keeping it. On success the block is kept and stored as the handle.
            try
            {
                record = memory != null ? Module1.ConstructNativeRecord(memory, this, unmanagedObject, 1) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 160ul);
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)record;

            // These are the default XML element names; ReadXml expects exactly the names that
            // WriteXml writes.
            this.m_itemsName = "CoordinatesCollection";
            this.m_itemName = "Coordinates";
        }
        #endregion
        /// <summary>
        /// Copies Count items into array starting at index, in collection order. The loop is
        /// entered only when count is above zero, so an empty collection writes nothing and never
        /// touches array. With count 3 and index 2 it fills slots 2, 3 and 4, and a shorter array
        /// throws IndexOutOfRangeException on the first store past its end.
        /// </summary>
        public virtual void CopyTo(ICoordinates[] array, Int32 index)
        {
            int i;

            int count = this.Count;
            i = 0;
            if (i < count)
            do
            {
                array[index + i] = this[i];
                i = i + 1;
            }
            while (i < count);
        }


        // Name: Jaltevio.Geometry.CoordinatesCollection.IsReadOnly
        public virtual bool IsReadOnly
        {
            get
            {
                return false;
                
            }
        }

        #region IEnumerable<ICoordinates> Members

        // Name: Jaltevio.Geometry.CoordinatesCollection.GetEnumerator
        public virtual global::System.Collections.Generic.IEnumerator<ICoordinates> GetEnumerator()
        {
            // A pending dirty mark becomes a new generation here. For example, generation 3 with
            // m_dirty set becomes 4 with m_dirty false, so enumerators created earlier, still
            // holding 3, throw on their next MoveNext while the new one starts clean.
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new Jaltevio.Geometry.CoordinatesCollection.Enumerator(this);
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.GetUntypedEnumerator
        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Uses the same generation handling as GetEnumerator, so typed and untyped enumeration
            // invalidate earlier enumerators in the same way.
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            IEnumerator enumerator;

            enumerator = (IEnumerator)new Jaltevio.Geometry.CoordinatesCollection.Enumerator(this);
            return enumerator;
        }
        #endregion

        /// <summary>
        /// Non-generic foreach comes through here and so passes through the same dirty and
        /// generation check.
        /// </summary>
        IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetUntypedEnumerator();
        }

        #region ICollectionEvents Members
        #region Properties

        public virtual string ItemsName
        {
            get
            {
                // Falls back to "Items" when the field is null or empty. WriteXml and ReadXml read
                // m_itemsName directly and do not see this fallback.
                if (string.IsNullOrEmpty(this.m_itemsName))
                    return "Items";
                return this.m_itemsName;
            }
            
            set { this.m_itemsName = value; }
        }



        public virtual string ItemName
        {
            get { return this.m_itemName; }
            
            set {
                this.m_itemName = value;
                // The plural is derived only when no items name is set: with m_itemsName null,
                // setting ItemName to "Point" yields "Points". Because the constructor already
                // sets m_itemsName, later ItemName changes leave it alone unless it was first set
                // to null.
                if (this.m_itemsName == null && value != null)
                    this.m_itemsName = this.m_itemName + "s";
            }
        }

        #endregion
        #region Events
        /// <summary>
        /// Creates the weak list on first use; add, remove and raise_ItemAdding all go through
        /// here, so none of them sees a null list.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if (this.m_ItemAdding == null)
                this.m_ItemAdding = new WeakMulticastDelegate();
            return this.m_ItemAdding;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.ItemAdding
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
        
            add
            {

                Boolean hadHandlers;


                // The list's explicit Boolean conversion is read before adding, and the native
                // hook is attached only when it was false. A later add, made while the conversion
                // is already true, therefore does not attach again.
                hadHandlers = (Boolean)this.GetItemAdding();
                this.GetItemAdding().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachItemAdding(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                // Captures the Boolean state before the remove so it can be compared with the
                // state after it.
                hadHandlers = (Boolean)this.GetItemAdding();
                this.GetItemAdding().Remove(value);



                // Detaches only when the conversion was true before the remove and is false after
                // it; any other combination leaves the native hook as it is.
                if (hadHandlers && !(Boolean)this.GetItemAdding())
                {


                    Module1.DetachItemAdding(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_ItemAdding
        public virtual void raise_ItemAdding(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            // Packs sender and e into an argument array for the weak list's Invoke; the Get call
            // creates an empty list if nobody has subscribed.
            object[] arguments = new object[] { sender, e };
            this.GetItemAdding().Invoke(arguments);
        
        }
        private WeakMulticastDelegate GetItemAdded()
        {
            if (this.m_ItemAdded == null)
                this.m_ItemAdded = new WeakMulticastDelegate();
            return this.m_ItemAdded;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.ItemAdded
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
        
            add
            {

                Boolean hadHandlers;


                // ItemAdded uses the same before-and-after Boolean check, attaching through
                // Module1.AttachItemAdded on the false-before case.
                hadHandlers = (Boolean)this.GetItemAdded();
                this.GetItemAdded().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachItemAdded(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                hadHandlers = (Boolean)this.GetItemAdded();
                this.GetItemAdded().Remove(value);



                // Module1.DetachItemAdded runs only on the true-to-false transition of the
                // ItemAdded list.
                if (hadHandlers && !(Boolean)this.GetItemAdded())
                {


                    Module1.DetachItemAdded(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_ItemAdded
        public virtual void raise_ItemAdded(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            object[] arguments = new object[] { sender, e };
            this.GetItemAdded().Invoke(arguments);
        
        }
        private WeakMulticastDelegate GetItemChanging()
        {
            if (this.m_ItemChanging == null)
                this.m_ItemChanging = new WeakMulticastDelegate();
            return this.m_ItemChanging;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.ItemChanging
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
        
            add
            {

                Boolean hadHandlers;


                // ItemChanging follows the same pattern: its native hook is attached only when the
                // list's conversion was false before this add.
                hadHandlers = (Boolean)this.GetItemChanging();
                this.GetItemChanging().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachItemChanging(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                hadHandlers = (Boolean)this.GetItemChanging();
                this.GetItemChanging().Remove(value);



                // Detaches ItemChanging natively only when this remove turns the list's conversion
                // from true to false.
                if (hadHandlers && !(Boolean)this.GetItemChanging())
                {


                    Module1.DetachItemChanging(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_ItemChanging
        public virtual void raise_ItemChanging(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            object[] arguments = new object[] { sender, e };
            this.GetItemChanging().Invoke(arguments);
        
        }
        private WeakMulticastDelegate GetItemChanged()
        {
            if (this.m_ItemChanged == null)
                this.m_ItemChanged = new WeakMulticastDelegate();
            return this.m_ItemChanged;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.ItemChanged
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
        
            add
            {

                Boolean hadHandlers;


                // ItemChanged attaches through Module1.AttachItemChanged only when its list read
                // false before the add.
                hadHandlers = (Boolean)this.GetItemChanged();
                this.GetItemChanged().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachItemChanged(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                hadHandlers = (Boolean)this.GetItemChanged();
                this.GetItemChanged().Remove(value);



                if (hadHandlers && !(Boolean)this.GetItemChanged())
                {


                    Module1.DetachItemChanged(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_ItemChanged
        public virtual void raise_ItemChanged(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            object[] arguments = new object[] { sender, e };
            // As with the other raise methods, invoking an untouched event creates its empty list
            // first.
            this.GetItemChanged().Invoke(arguments);
        
        }
        private WeakMulticastDelegate GetItemRemoving()
        {
            if (this.m_ItemRemoving == null)
                this.m_ItemRemoving = new WeakMulticastDelegate();
            return this.m_ItemRemoving;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.ItemRemoving
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
        
            add
            {

                Boolean hadHandlers;


                // ItemRemoving attaches natively only when its list's conversion was false before
                // this add.
                hadHandlers = (Boolean)this.GetItemRemoving();
                this.GetItemRemoving().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachItemRemoving(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                hadHandlers = (Boolean)this.GetItemRemoving();
                this.GetItemRemoving().Remove(value);



                // Detaches ItemRemoving only on the true-to-false transition caused by this
                // remove.
                if (hadHandlers && !(Boolean)this.GetItemRemoving())
                {


                    Module1.DetachItemRemoving(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_ItemRemoving
        public virtual void raise_ItemRemoving(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            object[] arguments = new object[] { sender, e };
            this.GetItemRemoving().Invoke(arguments);
        
        }
        private WeakMulticastDelegate GetItemRemoved()
        {
            if (this.m_ItemRemoved == null)
                this.m_ItemRemoved = new WeakMulticastDelegate();
            return this.m_ItemRemoved;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.ItemRemoved
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
        
            add
            {

                Boolean hadHandlers;


                // ItemRemoved follows the same attach-on-false-before rule.
                hadHandlers = (Boolean)this.GetItemRemoved();
                this.GetItemRemoved().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachItemRemoved(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                hadHandlers = (Boolean)this.GetItemRemoved();
                this.GetItemRemoved().Remove(value);



                if (hadHandlers && !(Boolean)this.GetItemRemoved())
                {


                    Module1.DetachItemRemoved(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_ItemRemoved
        public virtual void raise_ItemRemoved(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            object[] arguments = new object[] { sender, e };
            this.GetItemRemoved().Invoke(arguments);
        
        }
        private WeakMulticastDelegate GetClearing()
        {
            if (this.m_Clearing == null)
                this.m_Clearing = new WeakMulticastDelegate();
            return this.m_Clearing;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.Clearing
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
        
            add
            {

                Boolean hadHandlers;


                // Clearing attaches through Module1.AttachClearing only when its list read false
                // before the add.
                hadHandlers = (Boolean)this.GetClearing();
                this.GetClearing().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachClearing(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                hadHandlers = (Boolean)this.GetClearing();
                this.GetClearing().Remove(value);



                // Module1.DetachClearing runs only when this remove turns the Clearing list from
                // true to false.
                if (hadHandlers && !(Boolean)this.GetClearing())
                {


                    Module1.DetachClearing(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_Clearing
        public virtual void raise_Clearing(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            object[] arguments = new object[] { sender, e };
            this.GetClearing().Invoke(arguments);
        
        }
        private WeakMulticastDelegate GetCleared()
        {
            if (this.m_Cleared == null)
                this.m_Cleared = new WeakMulticastDelegate();
            return this.m_Cleared;
        }
        // Name: Jaltevio.Geometry.CoordinatesCollection.Cleared
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
        
            add
            {

                Boolean hadHandlers;


                // Cleared, the last of the eight events, uses the same check before adding.
                hadHandlers = (Boolean)this.GetCleared();
                this.GetCleared().Add(value);



                if (!hadHandlers)
                {


                    Module1.AttachCleared(this.m_proxy.Proxy());

                }
            
            }
            
            remove
            {

                Boolean hadHandlers;


                hadHandlers = (Boolean)this.GetCleared();
                this.GetCleared().Remove(value);



                if (hadHandlers && !(Boolean)this.GetCleared())
                {


                    Module1.DetachCleared(this.m_proxy.Proxy());
                }
            
            }
            
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.raise_Cleared
        public virtual void raise_Cleared(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {


            object[] arguments = new object[] { sender, e };
            // Invokes the Cleared list with sender and e packed into an object array.
            this.GetCleared().Invoke(arguments);
        
        }
        #endregion
        #endregion

        #region IProxyContainer Members
        internal unsafe Interop.Template.NativeTemplateRecord13* GetProxy()
        {
            // Reads the native pointer, then calls GC.KeepAlive so this collection stays reachable
            // until the pointer has been read out of its handle.
            Interop.Template.NativeTemplateRecord13* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.ProxyHandle
        #region Type Declaration



        
        [ReadOnly(true)]
        
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        #endregion
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Re-creates an empty wrapper when the field is null, so the getter does not
                // return null; the constructor and Dispose assign the handle through this
                // property.
                if (m_proxy == null)
                    m_proxy = new Jaltevio.Interop.Template.ProxyHandleWrapper();
                return m_proxy;
            }
        }
        #endregion

        #region ISerializable Members
        public virtual void WriteXml(XmlWriter w)
        {


            // Uses the m_itemsName field as the wrapper element name, and ReadXml's
            // ReadStartElement looks for the same name.
            w.WriteStartElement(m_itemsName);


            foreach (ICoordinates val in (global::System.Collections.Generic.IEnumerable<ICoordinates>)this)
            {
                // Writes each item as a child element named by ItemName, with a null format
                // provider.
                Jaltevio.System.Serialization.Xml.Helper.Write(w, val, ItemName, (IFormatProvider)null);
            }
            // Writes an explicit end tag even for an empty collection, which matches ReadXml's
            // EndElement check straight after the start element.
            w.WriteFullEndElement();
        }


        public virtual void ReadXml(XmlReader r)
        {


            ICoordinates item = null;
            // Clears first, so reading replaces the current items instead of appending to them.
            this.Clear();

            // Start reading the XML
            r.ReadStartElement(this.m_itemsName);



            // An element with no children leaves the reader on its end tag here, so the loop is
            // skipped and the collection stays empty.
            if (r.NodeType != XmlNodeType.EndElement)
            {


                do
                {


                    {
                        {
                            // Makes a new Coordinates(AxisEnum.X) for each child element and
                            // passes it by ref, so Helper.Read may fill it or substitute another
                            // instance before it is added.
                            item = new Coordinates(AxisEnum.X);
                        }
                        Jaltevio.System.Serialization.Xml.Helper.Read(r, ref item, ItemName, (IFormatProvider)null);
                    }
                    // The loop stops only at the wrapper's end tag, so each Helper.Read call has
                    // to leave the reader past the element it consumed.
                    Add(item);
                } while (r.NodeType != XmlNodeType.EndElement);

            }
            // Consumes the wrapper's end tag, leaving the reader on the node after the collection.
            r.ReadEndElement();
        }

        #endregion
        #region IDisposable Members

        // Name: Jaltevio.Geometry.CoordinatesCollection.Dispose
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only explicit disposal clears the handle; a call with false leaves it untouched.
            if (disposing)
            {
                ProxyHandle.Handle = null;
            }
        }

        // Name: Jaltevio.Geometry.CoordinatesCollection.Dispose
        public void Dispose()
        {
            // Disposes with disposing set to true, then suppresses finalization for this object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion



        // Type: Jaltevio.Geometry.CoordinatesCollection.Enumerator
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<ICoordinates>
        {
            /// <summary>
            /// Position within the snapshot: -1 before the first MoveNext, and m_count or more once
            /// enumeration has run past the end.
            /// </summary>
            private int m_index;
            /// <summary>
            /// Count and generation are captured once at construction. Later changes to Count are
            /// not picked up; only the dirty flag and the generation are compared against the live
            /// collection.
            /// </summary>
            private int m_count;
            private int m_generation;
            private Jaltevio.Geometry.CoordinatesCollection m_collection;


            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.#ctor
            public Enumerator(Jaltevio.Geometry.CoordinatesCollection collection)
            {


                int count = collection.Count;
                this.m_index = -1;
                this.m_count = count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }

            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.Current
            ICoordinates global::System.Collections.Generic.IEnumerator<ICoordinates>.Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }

            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.Current
            public virtual Object Current
            {
                get
                {
                    return GetCurrent();
                }

            }

            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.MoveNext
            public virtual bool MoveNext()
            {


                // Throws if the collection is marked dirty or has moved to a newer generation
                // since this enumerator was made. Otherwise it advances; with m_count 2 it returns
                // true for indexes 0 and 1 and false at 2.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                {
                    throw new InvalidOperationException();
                }
                else
                {

                    int next;
                    int count;

                    next = this.m_index + 1;
                    this.m_index = next;
                    count = this.m_count;
                    return next < count;
                }
            }

            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.Reset
            public virtual void Reset()
            {
                // Rewinds the position only. The snapshot count and generation stay as they were,
                // so a reset enumerator still throws once the collection has moved to a newer
                // generation.
                this.m_index = -1;
            }

            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.GetCurrent
            private ICoordinates GetCurrent()
            {
                // dirtyFlag is constant true, so the test below reads as "collection not dirty and
                // still on this enumerator's generation".
                bool dirtyFlag = true;
                int index;

                index = this.m_index;
                // Before the first MoveNext (index -1) or after the end (index at or above
                // m_count), this falls through to the exception.
                if (index >= 0 && index < this.m_count)
                {


                    Jaltevio.Geometry.CoordinatesCollection collection = this.m_collection;
                    if (collection.m_dirty != dirtyFlag && collection.m_generation == m_generation)
                    {

                        Jaltevio.Geometry.ICoordinates item;

                        item = collection[index];
                        // Keeps the enumerator reachable until the item has been fetched from the
                        // collection.
                        GC.KeepAlive(this);
                        return item;
                    }
                }
                throw new InvalidOperationException();
            }

            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.Dispose
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }


            // Name: Jaltevio.Geometry.CoordinatesCollection.Enumerator.Dispose
            public void Dispose()
            {
                // The disposing overload has an empty body, so this call in effect only suppresses
                // finalization.
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
