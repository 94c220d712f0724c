/*
 * Exposes a managed dictionary of extended properties that sits on a native proxy object, forwards
 * collection and property-change events, and writes or reads its values as XML. The internal
 * constructor allocates and builds the native proxy and stores its pointer in a lazily created
 * DefaultProxyHandle6. The event accessors read that pointer back whenever they connect or
 * disconnect a native notification. Each event keeps its subscribers in a lazily created
 * WeakMulticastDelegate: the first subscriber connects the matching native notification, and
 * removing the last one disconnects it. The raise_ methods invoke that list with the sender and
 * the event arguments. ValuesCollection presents the values as a read-only list that is indexed
 * through the dictionary, and its Enumerator walks that list by position.
 */
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System.Collections;
using Jaltevio.System.Serialization;
using Jaltevio.System.Serialization.Binary;
using Jaltevio.System.Serialization.Xml;
using Jaltevio_.System.Template;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Jaltevio.System
{
    public partial class ExtendedPropertyDictionary : IExtendedPropertyDictionary, IProxyContainer, ICollectionEvents, IPropertyChangeEvents, Serialization.Binary.ISerializable, Serialization.Xml.ISerializable
    {
        /// <summary>
        /// Holds the native proxy pointer. The ProxyHandle getter creates it, and the constructor
        /// calls that getter, so the event accessors that use this field directly depend on
        /// construction having finished.
        /// </summary>
        private DefaultProxyHandle6 m_proxy;
        /// <summary>
        /// Subscriber lists for the eight collection events. Each stays null until its Get method
        /// first runs, and each is what the add and remove accessors test to decide whether to
        /// connect or disconnect the native notification.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate m_Cleared;
        /// <summary>
        /// Read-only view over this dictionary. It is created at the end of the constructor and
        /// returned by Values.
        /// </summary>
        internal ValuesCollection m_values;
        /// <summary>
        /// Name of the element that WriteXml writes around all items and that ReadXml expects. When
        /// it is null or empty, ItemsName falls back to "Items".
        /// </summary>
        private string m_itemsName;
        /// <summary>
        /// Element name for each item. Setting it through ItemName can also fill m_itemsName.
        /// </summary>
        private string m_itemName;
        /// <summary>
        /// Name of the attribute under which each item's key is written and read.
        /// </summary>
        private string m_keyName;
        /// <summary>
        /// When false, WriteXml leaves out every value whose IsReadOnly is true.
        /// </summary>
        private bool m_writeReadOnlyProperties;
        /// <summary>
        /// Subscriber lists for the two property-change events, created lazily in the same way as
        /// the collection ones.
        /// </summary>
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// Reads the native pointer out of m_proxy. KeepAlive keeps this dictionary reachable until
        /// after the read, so it cannot be collected while the pointer is being taken from it.
        /// </summary>
        internal unsafe FrameHeader* GetProxy()
        {
            FrameHeader* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        /// <summary>
        /// Hidden from designers and the debugger. The getter creates the handle on first access,
        /// and the constructor reads it before storing the native pointer, which is where m_proxy
        /// comes into being.
        /// </summary>
        [Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
              unsafe
              {
                
                if (this.m_proxy == null)
                {
                    this.m_proxy = new DefaultProxyHandle6();
                }
                return this.m_proxy;
              }
            }
        }

        /// <summary>
        /// Returns the ItemAdding subscriber list and creates an empty one on first use. The
        /// accessors and the raiser go through this method rather than the field, so they never see
        /// null.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
          unsafe
          {
            if (this.m_ItemAdding == null)
            {
                this.m_ItemAdding = new WeakMulticastDelegate();
            }
            return this.m_ItemAdding;
          }
        }

        /// <summary>
        /// Subscribing and unsubscribing also switch the native ItemAdding notification on and off,
        /// so it is connected while the list holds handlers, as judged by the list's bool
        /// conversion.
        /// </summary>
        public virtual event CollectionEventHandler ItemAdding
        {
            add
            {
              unsafe
              {
                
                // hadHandlers holds the delegate list converted to bool, which is taken here to mean
                // "already has handlers"; it must be read before Add or the first subscriber would
                // never connect.
                bool hadHandlers;
                hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Add(value);
                // Example: with no prior handlers, hadHandlers is false and adding the first
                // handler connects; adding a second handler finds true and skips the connect.
                if (!hadHandlers)
                {
                    // Uses m_proxy directly, which exists because the constructor created it
                    // through ProxyHandle. Collection-event connect calls receive the pointer cast
                    // to CacheHeader*.
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdding((CacheHeader*)proxy);
                }
                // Holds the dictionary reachable through the whole accessor, including the native
                // connect call above.
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                // expected is always true, so the test below only asks whether the list had
                // handlers before the removal.
                bool expected = true;
                hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Remove(value);
                // Disconnects only on the change from some handlers to none. Removing the last
                // handler disconnects; removing one of two handlers, or removing from an already
                // empty list, leaves the native side as it is.
                if (hadHandlers == expected && !this.GetItemAdding())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdding((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Packs sender and e, in that order, into a two-element array and passes it to the
        /// subscriber list. Raising before anyone has subscribed still creates the empty list.
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetItemAdding().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created ItemAdded subscriber list, shared by the accessors and raise_ItemAdded.
        /// </summary>
        private WeakMulticastDelegate GetItemAdded()
        {
          unsafe
          {
            if (this.m_ItemAdded == null)
            {
                this.m_ItemAdded = new WeakMulticastDelegate();
            }
            return this.m_ItemAdded;
          }
        }

        /// <summary>
        /// Uses the same connect-on-first, disconnect-on-last scheme as ItemAdding, wired to the
        /// native ItemAdded notification.
        /// </summary>
        public virtual event CollectionEventHandler ItemAdded
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemAdded((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Remove(value);
                // Disconnects ItemAdded only when this removal emptied a list that had handlers.
                if (hadHandlers == expected && !this.GetItemAdded())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemAdded((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the ItemAdded subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetItemAdded().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created ItemChanging subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetItemChanging()
        {
          unsafe
          {
            if (this.m_ItemChanging == null)
            {
                this.m_ItemChanging = new WeakMulticastDelegate();
            }
            return this.m_ItemChanging;
          }
        }

        /// <summary>
        /// The first ItemChanging subscriber connects the native notification through the
        /// CacheHeader-cast proxy.
        /// </summary>
        public virtual event CollectionEventHandler ItemChanging
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanging((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Remove(value);
                // The native ItemChanging notification is dropped only once the last handler is
                // gone.
                if (hadHandlers == expected && !this.GetItemChanging())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanging((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the ItemChanging subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetItemChanging().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created ItemChanged subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetItemChanged()
        {
          unsafe
          {
            if (this.m_ItemChanged == null)
            {
                this.m_ItemChanged = new WeakMulticastDelegate();
            }
            return this.m_ItemChanged;
          }
        }

        /// <summary>
        /// Connects the native ItemChanged notification when the list goes from empty to non-empty.
        /// </summary>
        public virtual event CollectionEventHandler ItemChanged
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemChanged((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Remove(value);
                // Disconnects ItemChanged on the change from having handlers to having none.
                if (hadHandlers == expected && !this.GetItemChanged())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemChanged((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the ItemChanged subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetItemChanged().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created ItemRemoving subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetItemRemoving()
        {
          unsafe
          {
            if (this.m_ItemRemoving == null)
            {
                this.m_ItemRemoving = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoving;
          }
        }

        /// <summary>
        /// ItemRemoving follows the same first-subscriber connect rule as the other collection
        /// events.
        /// </summary>
        public virtual event CollectionEventHandler ItemRemoving
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoving((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Remove(value);
                // Removing a handler that was never added to an empty list does not disconnect,
                // because hadHandlers is false.
                if (hadHandlers == expected && !this.GetItemRemoving())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoving((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the ItemRemoving subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetItemRemoving().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created ItemRemoved subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetItemRemoved()
        {
          unsafe
          {
            if (this.m_ItemRemoved == null)
            {
                this.m_ItemRemoved = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoved;
          }
        }

        /// <summary>
        /// The first ItemRemoved subscriber connects the native notification.
        /// </summary>
        public virtual event CollectionEventHandler ItemRemoved
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectItemRemoved((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Remove(value);
                // Disconnects ItemRemoved only when this removal emptied the list.
                if (hadHandlers == expected && !this.GetItemRemoved())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectItemRemoved((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the ItemRemoved subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetItemRemoved().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created Clearing subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetClearing()
        {
          unsafe
          {
            if (this.m_Clearing == null)
            {
                this.m_Clearing = new WeakMulticastDelegate();
            }
            return this.m_Clearing;
          }
        }

        /// <summary>
        /// The first Clearing subscriber connects the native notification.
        /// </summary>
        public virtual event CollectionEventHandler Clearing
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetClearing();
                this.GetClearing().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectClearing((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetClearing();
                this.GetClearing().Remove(value);
                // Disconnects Clearing on the change to no handlers.
                if (hadHandlers == expected && !this.GetClearing())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectClearing((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the Clearing subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetClearing().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created Cleared subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetCleared()
        {
          unsafe
          {
            if (this.m_Cleared == null)
            {
                this.m_Cleared = new WeakMulticastDelegate();
            }
            return this.m_Cleared;
          }
        }

        /// <summary>
        /// The first Cleared subscriber connects the native notification.
        /// </summary>
        public virtual event CollectionEventHandler Cleared
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetCleared();
                this.GetCleared().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectCleared((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetCleared();
                this.GetCleared().Remove(value);
                // Disconnects Cleared when the last handler is removed.
                if (hadHandlers == expected && !this.GetCleared())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectCleared((CacheHeader*)proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the Cleared subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetCleared().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Returns the ValuesCollection built in the constructor, typed as an IList. Callers can
        /// index and enumerate it, but its mutating members throw.
        /// </summary>
        public virtual IList<IExtendedProperty> Values
        {
            get
            {
              unsafe
              {
                
                return this.m_values;
              }
            }
        }

        /// <summary>
        /// Builds the dictionary around an existing native object. It allocates 160 bytes,
        /// constructs the proxy there with this dictionary and the native object, then stores the
        /// pointer and creates the values view.
        /// </summary>
        internal unsafe ExtendedPropertyDictionary(NativeObject5* unmanagedObject)
        {
            FrameHeader* memory = (FrameHeader*)Module1.@new(160ul);
            FrameHeader* proxy;
            // constructed becomes true only after the construction call returns. If that call
            // throws, the finally block frees the 160-byte block so it is not leaked, and the
            // exception continues out of the constructor.
            bool constructed = false;
            try
            {
                // If the allocation returned null, no construction is attempted and proxy stays
                // null, and that null is what gets stored as the handle.
                proxy = (memory != null) ? Module1.ConstructDictionaryProxy(memory, this, unmanagedObject, 1) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)memory, 160ul);
                }
            }
            // Reading ProxyHandle here is what creates m_proxy, which the event accessors later
            // dereference.
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // Created last, after the handle is set. The view only keeps a reference to this
            // dictionary.
            this.m_values = new ValuesCollection(this);
        }

        /// <summary>
        /// Tests membership by reference identity, not Equals, scanning the values in index order.
        /// An equal but distinct instance is reported as absent, and the scan takes time
        /// proportional to Count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool Contains(IExtendedProperty item)
        {
            IEnumerator<IExtendedProperty> enumerator = this.m_values.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    if (ReferenceEquals(enumerator.Current, item))
                    {
                        GC.KeepAlive(this);
                        return true;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed whether the scan finds a match, reaches the end or
                // throws.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Lazily created PropertyChanging subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetPropertyChanging()
        {
          unsafe
          {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
          }
        }

        /// <summary>
        /// The first PropertyChanging subscriber connects the native notification.
        /// </summary>
        public virtual event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetPropertyChanging();
                this.GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    // Property-change connect calls take the FrameHeader pointer itself, without
                    // the CacheHeader cast that the collection events use.
                    Module1.ConnectPropertyChanging(proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetPropertyChanging();
                this.GetPropertyChanging().Remove(value);
                // Disconnects PropertyChanging only on the change from having handlers to having
                // none.
                if (hadHandlers == expected && !this.GetPropertyChanging())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectPropertyChanging(proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the PropertyChanging subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetPropertyChanging().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Lazily created PropertyChanged subscriber list.
        /// </summary>
        private WeakMulticastDelegate GetPropertyChanged()
        {
          unsafe
          {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
          }
        }

        /// <summary>
        /// Connects the native PropertyChanged notification for the first subscriber and
        /// disconnects it after the last one.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
              unsafe
              {
                
                bool hadHandlers;
                hadHandlers = this.GetPropertyChanged();
                this.GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectPropertyChanged(proxy);
                }
                GC.KeepAlive(this);
              }
            }
            remove
            {
              unsafe
              {
                
                bool hadHandlers;
                bool expected = true;
                hadHandlers = this.GetPropertyChanged();
                this.GetPropertyChanged().Remove(value);
                // Removing from an empty list leaves the native PropertyChanged connection
                // untouched.
                if (hadHandlers == expected && !this.GetPropertyChanged())
                {
                    FrameHeader* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectPropertyChanged(proxy);
                }
                GC.KeepAlive(this);
              }
            }
        }

        /// <summary>
        /// Invokes the PropertyChanged subscribers with (sender, e).
        /// </summary>
        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
          unsafe
          {
            object[] param;
            param = new object[2];
            param[0] = sender;
            param[1] = e;
            this.GetPropertyChanged().Invoke(param);
            GC.KeepAlive(this);
          }
        }

        /// <summary>
        /// Writes an ItemsName element holding one ItemName element per written value. Each item
        /// carries its key in the attribute named by m_keyName, and the value writes its own XML
        /// inside it.
        /// </summary>
        public virtual void WriteXml(XmlWriter w)
        {
            string localName = this.ItemsName;

            w.WriteStartElement(localName);

            IExtendedProperty value;
            Type ptyp = null;
            foreach (LIString key in Keys)
            {
                value = this[key];
                
                // Read-only values are skipped unless WriteReadOnlyProperties is set.
                if (m_writeReadOnlyProperties || value.IsReadOnly != true)
                {
                    w.WriteStartElement(this.m_itemName);

                    Xml.Helper.WriteAttributeLIString(w, this.m_keyName, key);

                    // Writes the Type attribute only when the value's runtime type differs from
                    // the previous written item's type, and ReadXml carries the last seen type
                    // forward. Example: values of types A, A, B get Type on the first and third
                    // items only; a skipped read-only value does not change ptyp.
                    if (value.GetType() != ptyp)
                    {
                        w.WriteAttributeString("Type", value.GetType().FullName);
                        ptyp = value.GetType();
                    }
                    ((Serialization.Xml.ISerializable)value).WriteXml(w);
                    
                    // WriteFullEndElement emits an explicit closing tag even when the item has no
                    // content.
                    w.WriteFullEndElement();
                }
            }
            w.WriteFullEndElement();

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads the format that WriteXml produces but only updates values already in the
        /// dictionary. Keys that are not present are skipped, and no value is ever added.
        /// </summary>
        public virtual void ReadXml(XmlReader r)
        {
            r.ReadStartElement(this.ItemsName);

            IExtendedProperty dictValue;
            Type ptyp = null;

            // The loop stops at the closing ItemsName element, which r.ReadEndElement then
            // consumes.
            while (r.NodeType != XmlNodeType.EndElement)
            {
                string typ = r.GetAttribute("Type");

                LIString key = Xml.Helper.ReadAttributeLIString(r, this.m_keyName);
                // The item is read through a separate reader from the helper. Its item start
                // element is consumed here, and the value then reads its own content from it.
                XmlTextReader xml = Xml.Helper.GetOuterXmlReader(r);

                xml.ReadStartElement(this.m_itemName);

                // An item without a Type attribute reuses the type of the last item that had one.
                // If no earlier item had one, the check below throws.
                if (!String.IsNullOrEmpty(typ))
                {
                    Type t = Helper.GetType(typ);
                    if (t == null)
                    {
                        throw new Exception(String.Format(Library.LocalizedString("Dictionary item type is unknown ({0})"), typ));
                    }
                    ptyp = t;
                }

                if (ptyp == null)
                {
                    throw new Exception(Library.LocalizedString("Dictionary item type is unknown"));
                }

                // Existing read-only values are left unchanged and their XML is ignored. A
                // writable value whose type differs from the resolved type throws, naming both
                // types.
                if (this.ContainsKey(key))
                {
                    dictValue = this[key];
                    if (dictValue.IsReadOnly == false)
                    {
                        if (ptyp.Equals(dictValue.GetType()) == false)
                        {
                            throw new Exception(String.Format(Library.LocalizedString("ExtendedProperty type mismatch '{0}' ('{1}' expected)"), ptyp.FullName, dictValue.GetType().FullName));
                        }

                        ((Serialization.Xml.ISerializable)dictValue).ReadXml(xml);
                    }
                }
            }

            r.ReadEndElement();

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Falls back to "Items" when the stored name is null or empty, so an empty string set here
        /// still reads back as "Items".
        /// </summary>
        public virtual string ItemsName
        {
            get
            {
                return (string.IsNullOrEmpty(this.m_itemsName) ? "Items" : this.m_itemsName);
            }
            set
            {
                this.m_itemsName = value;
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
                // Derives the items name only while it is still null. Example: ItemName = "Entry"
                // on a fresh dictionary sets ItemsName to "Entrys", and a later ItemName = "Field"
                // leaves it at "Entrys". Setting ItemsName to "" first blocks the derivation.
                if ((this.m_itemsName == null) && (value != null))
                {
                    this.m_itemsName = this.m_itemName + "s";
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Read by WriteXml to decide whether read-only values are written.
        /// </summary>
        public bool WriteReadOnlyProperties
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_writeReadOnlyProperties;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_writeReadOnlyProperties = value;
            }
        }

        

        /// <summary>
        /// Read-only list view of the dictionary's values. Reads (Count, the indexer, IndexOf,
        /// Contains) are forwarded to the owning dictionary. Add, Clear, Remove, Insert, RemoveAt
        /// and the indexer setter each throw a plain Exception with a localized message.
        /// </summary>
        public class ValuesCollection : IList<IExtendedProperty>, IDisposable
        {
            private ExtendedPropertyDictionary m_dictionary;

            public virtual int Count
            {
                get
                {
                    // Count comes from the dictionary each time it is read, so it tracks changes
                    // made after the view was created.
                    int count = this.m_dictionary.Count;
                    GC.KeepAlive(this);
                    return count;
                }
            }

            public virtual void Add(IExtendedProperty item)
            {
                throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
            }

            public virtual void Clear()
            {
                throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool Contains(IExtendedProperty item)
            {
                // Membership is by reference identity, through the dictionary's Contains scan.
                bool contains = this.m_dictionary.Contains(item);
                GC.KeepAlive(this);
                return contains;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool Remove(IExtendedProperty item)
            {
                throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
            }

            public virtual void CopyTo(IExtendedProperty[] _array, int index)
            {
                // Requires Count + index to be no more than the array length. Example: with 3
                // values and index 2, the array needs length 5 or more, otherwise it throws before
                // copying anything.
                int end = this.Count + index;
                if (_array.Length < end)
                {
                    throw new global::System.Exception(Library.LocalizedString("Array is too small"));
                }
                int position = index;
                // Copies in enumeration order through this view's own enumerator, whose count is
                // fixed when it is created.
                IEnumerator<IExtendedProperty> enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        IExtendedProperty current = enumerator.Current;
                        _array[position] = current;
                        position++;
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

            public virtual bool IsReadOnly
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    // Always true, which matches the throwing mutators.
                    return true;
                }
            }

            public virtual IExtendedProperty this[int index]
            {
                get
                {
                    // Looks the value up by position through the dictionary, so range handling is
                    // left to GetItem.
                    IExtendedProperty item = this.m_dictionary.GetItem(index);
                    GC.KeepAlive(this);
                    return item;
                }
                set
                {
                    throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
                }
            }

            public virtual IEnumerator<IExtendedProperty> GetEnumerator()
            {
                // Each call returns a new enumerator with its own position and a count taken at
                // that moment.
                return new ValuesCollection.Enumerator(this);
            }

            public virtual IEnumerator GetUntypedEnumerator()
            {
                // Non-generic enumeration uses the same Enumerator type and is reached through the
                // explicit IEnumerable implementation below.
                return new ValuesCollection.Enumerator(this);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetUntypedEnumerator();
            }

            public virtual void Insert(int index, IExtendedProperty item)
            {
                throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
            }

            public virtual int IndexOf(IExtendedProperty item)
            {
                // The position comes from the dictionary's IndexOf.
                int index = this.m_dictionary.IndexOf(item);
                GC.KeepAlive(this);
                return index;
            }

            public virtual void RemoveAt(int index)
            {
                throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
            }

            internal ValuesCollection(ExtendedPropertyDictionary dictionary)
            {
                this.m_dictionary = dictionary;
            }

            /// <summary>
            /// Throws the same read-only exception as the mutators, for callers inside the
            /// assembly.
            /// </summary>
            internal void ThrowReadOnly()
            {
                throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
            }

            /// <summary>
            /// Releases nothing. The public Dispose calls this and suppresses finalization.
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

            

            /// <summary>
            /// Walks the values by position, from 0 up to the count captured at construction,
            /// fetching each one through the collection's indexer. Values added later are not
            /// reached, while each Current is read from the live dictionary.
            /// </summary>
            internal class Enumerator : IEnumerator<IExtendedProperty>
            {
                private int m_index;
                private int m_count;
                private ExtendedPropertyDictionary.ValuesCollection m_collection;

                public Enumerator(ExtendedPropertyDictionary.ValuesCollection collection)
                {
                    // Starts before the first element, so Current throws until MoveNext has been
                    // called.
                    this.m_index = -1;
                    this.m_count = collection.Count;
                    this.m_collection = collection;
                }

                IExtendedProperty IEnumerator<IExtendedProperty>.Current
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

                [return: MarshalAs(UnmanagedType.U1)]
                public virtual bool MoveNext()
                {
                    // Advances unconditionally and reports whether the new position is in range.
                    // Example with count 2: the first three calls move to 0, 1 and 2 and return
                    // true, true and false.
                    int index = this.m_index + 1;
                    this.m_index = index;
                    return (index < this.m_count);
                }

                public virtual void Reset()
                {
                    // Returns to before the first element but keeps the count captured at
                    // construction.
                    this.m_index = -1;
                }

                private IExtendedProperty GetCurrent()
                {
                    int index = this.m_index;
                    // Outside 0 to count-1, that is, before the first MoveNext or after the last
                    // one, Current throws InvalidOperationException.
                    if ((index >= 0) && (index < this.m_count))
                    {
                        IExtendedProperty result = this.m_collection[index];
                        GC.KeepAlive(this);
                        return result;
                    }
                    throw new InvalidOperationException();
                }

                /// <summary>
                /// Releases nothing. The public Dispose only calls this and suppresses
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
        }
    }
}
