/*
 * Wraps two native objects in managed classes: MeasurementsDictionary, whose keys are shape types
 * and whose values are sets of measurements, and Measurer, whose ToString shows a localized name.
 * Each wrapper builds its native proxy in its internal constructor and keeps it in a handle. The
 * dictionary's events store handlers in weak lists that are created only when first needed. A
 * native event is linked when a list's bool conversion changes from false to true, and unlinked
 * when it changes back. ReadXml and WriteXml convert the dictionary to and from nested elements,
 * using each type's FullName as the key. Nearly every member ends with GC.KeepAlive(this), so the
 * wrapper stays reachable while native code may be using its proxy.
 */
using Jaltevio;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;

using Jaltevio;
using Jaltevio.Interop;
using Jaltevio_.System;
using Jaltevio_.System.Collections;
using System.Security.Permissions;
using System.ComponentModel;
using Type = System.Type;

namespace Jaltevio.Measurements
{
	public partial class MeasurementsDictionary : IMeasurementsDictionary , Jaltevio.Interop.IProxyContainer,  Jaltevio.System.Collections.ICollectionEvents,  Jaltevio.System.Serialization.Xml.ISerializable,  Jaltevio.System.IPropertyChangeEvents,  IDisposable
	{
		/// <summary>
		/// Handle to the native proxy. The constructor creates it by calling ProxyHandle. The event
		/// accessors, GetProxy and the finalize path all read m_proxy directly, so they depend on
		/// that constructor having run.
		/// </summary>
		private Jaltevio.Interop.Template.MeasurementsDictionaryHandle m_proxy;
		
		/// <summary>
		/// Name of the outer XML element. Intialize gives it a default, and both ReadXml and
		/// WriteXml use it. If it is changed between a write and a read, ReadStartElement throws
		/// XmlException on the name that was written.
		/// </summary>
		private string m_itemsName;
		public virtual string  ItemsName
		{
			get
			{
				return m_itemsName;
			}
			set
			{
				m_itemsName = value;
			}
		}
		
		/// <summary>
		/// Name of each per-type element, which groups the Measurement children of one shape type.
		/// </summary>
		private string m_itemName;
		public virtual string  ItemName
		{
			get
			{
				return m_itemName;
			}
			set
			{
				m_itemName = value;
			}
		}
		
		/// <summary>
		/// Name of the attribute on each item element that holds the shape type's FullName. ReadXml
		/// turns it back into a Type through ResolveShapeType.
		/// </summary>
		private string m_keyName;
		public virtual string  KeyName
		{
			get
			{
				return m_keyName;
			}
			set
			{
				m_keyName = value;
			}
		}
		
		/// <summary>
		/// Stays null until the first handler is added, so raise_ItemAdding calls nothing before
		/// then. The field is typed as object and cast back on every use. Every event field below
		/// follows the same pattern.
		/// </summary>
		private object m_ItemAdding;
		/// <summary>
		/// Creates the weak list on the first call and returns that same instance on every later
		/// call.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate GetItemAdding()
		{
			if(m_ItemAdding == null)
			{
				m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_ItemAdding;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  ItemAdding
		{
			add
			{
				try
				{
					// The bool conversion is read before Add. This way the native event is linked
					// only when the value changes from false, not once for every handler added.
					var hadHandlers = (bool)GetItemAdding();
					GetItemAdding().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							// Collection events pass the proxy reinterpreted as FrameMap*. The
							// property-change events further down pass the PageEntry* unchanged.
							Module1.link_event_MeasurementsDictionary_ItemAdding((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					// Keeps the wrapper from being finalized until the accessor ends, while the
					// native call may still be using the proxy pointer.
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					// Captured before Remove so it can be compared with the value after Remove.
					var hadHandlers = (bool)GetItemAdding();
					GetItemAdding().Remove(value);
					// Unlinks only if the conversion was true before Remove and is false after it.
					// A Remove that leaves the conversion unchanged keeps the native link in
					// place.
					if ((hadHandlers == true) && !(bool)GetItemAdding())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_ItemAdding((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Passes sender and e to the weak list's Invoke, packed into an object array. If no
		/// handler was ever added, the field is null and nothing is called.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_ItemAdding != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_ItemAdding).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_ItemAdded;
		private Jaltevio.System.WeakMulticastDelegate GetItemAdded()
		{
			if(m_ItemAdded == null)
			{
				m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_ItemAdded;
		}
		/// <summary>
		/// Follows the ItemAdding pattern: the native ItemAdded event is linked on the
		/// false-to-true change and unlinked on the reverse.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  ItemAdded
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetItemAdded();
					GetItemAdded().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_ItemAdded((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetItemAdded();
					GetItemAdded().Remove(value);
					if ((hadHandlers == true) && !(bool)GetItemAdded())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_ItemAdded((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Does nothing until a handler has been added to ItemAdded at least once.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_ItemAdded != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_ItemAdded).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_ItemChanging;
		private Jaltevio.System.WeakMulticastDelegate GetItemChanging()
		{
			if(m_ItemChanging == null)
			{
				m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_ItemChanging;
		}
		/// <summary>
		/// Same lazy list and link/unlink pattern, applied to ItemChanging.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  ItemChanging
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetItemChanging();
					GetItemChanging().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_ItemChanging((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetItemChanging();
					GetItemChanging().Remove(value);
					if ((hadHandlers == true) && !(bool)GetItemChanging())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_ItemChanging((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_ItemChanging != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_ItemChanging).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_ItemChanged;
		private Jaltevio.System.WeakMulticastDelegate GetItemChanged()
		{
			if(m_ItemChanged == null)
			{
				m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_ItemChanged;
		}
		/// <summary>
		/// Same pattern for ItemChanged. Its native link is separate from ItemChanging, so each one
		/// follows its own handlers.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  ItemChanged
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetItemChanged();
					GetItemChanged().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_ItemChanged((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetItemChanged();
					GetItemChanged().Remove(value);
					if ((hadHandlers == true) && !(bool)GetItemChanged())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_ItemChanged((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_ItemChanged != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_ItemChanged).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_ItemRemoving;
		private Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
		{
			if(m_ItemRemoving == null)
			{
				m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_ItemRemoving;
		}
		/// <summary>
		/// Same pattern for ItemRemoving. Each of the collection events keeps its own list and its
		/// own native link.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  ItemRemoving
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetItemRemoving();
					GetItemRemoving().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_ItemRemoving((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetItemRemoving();
					GetItemRemoving().Remove(value);
					if ((hadHandlers == true) && !(bool)GetItemRemoving())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_ItemRemoving((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_ItemRemoving != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_ItemRemoving).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_ItemRemoved;
		private Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
		{
			if(m_ItemRemoved == null)
			{
				m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_ItemRemoved;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  ItemRemoved
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetItemRemoved();
					GetItemRemoved().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_ItemRemoved((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetItemRemoved();
					GetItemRemoved().Remove(value);
					if ((hadHandlers == true) && !(bool)GetItemRemoved())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_ItemRemoved((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_ItemRemoved != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_ItemRemoved).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_Clearing;
		private Jaltevio.System.WeakMulticastDelegate GetClearing()
		{
			if(m_Clearing == null)
			{
				m_Clearing = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_Clearing;
		}
		/// <summary>
		/// Same pattern for Clearing. The link call receives the FrameMap* cast, as the other
		/// collection events do.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  Clearing
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetClearing();
					GetClearing().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_Clearing((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetClearing();
					GetClearing().Remove(value);
					if ((hadHandlers == true) && !(bool)GetClearing())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_Clearing((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_Clearing != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_Clearing).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_Cleared;
		private Jaltevio.System.WeakMulticastDelegate GetCleared()
		{
			if(m_Cleared == null)
			{
				m_Cleared = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_Cleared;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler  Cleared
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetCleared();
					GetCleared().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_Cleared((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetCleared();
					GetCleared().Remove(value);
					if ((hadHandlers == true) && !(bool)GetCleared())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_Cleared((Jaltevio.Interop.Template.FrameMap*)m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs  e)
		{
			try
			{
				if (m_Cleared != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_Cleared).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_PropertyChanging;
		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if(m_PropertyChanging == null)
			{
				m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_PropertyChanging;
		}
		/// <summary>
		/// Same pattern, but with the property-changing handler type. The PageEntry* goes to the
		/// native link call without the FrameMap* cast.
		/// </summary>
		public virtual event Jaltevio.System.PropertyChangingEventHandler  PropertyChanging
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetPropertyChanging();
					GetPropertyChanging().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_PropertyChanging(m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetPropertyChanging();
					GetPropertyChanging().Remove(value);
					if ((hadHandlers == true) && !(bool)GetPropertyChanging())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_PropertyChanging(m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// The event argument here is IPropertyChangingEventArgs, not the collection argument type.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs  e)
		{
			try
			{
				if (m_PropertyChanging != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_PropertyChanging).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		private object m_PropertyChanged;
		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if(m_PropertyChanged == null)
			{
				m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
			}
			return ( Jaltevio.System.WeakMulticastDelegate)m_PropertyChanged;
		}
		/// <summary>
		/// Same pattern as PropertyChanging, for PropertyChanged.
		/// </summary>
		public virtual event Jaltevio.System.PropertyChangedEventHandler  PropertyChanged
		{
			add
			{
				try
				{
					var hadHandlers = (bool)GetPropertyChanged();
					GetPropertyChanged().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.link_event_MeasurementsDictionary_PropertyChanged(m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				try
				{
					var hadHandlers = (bool)GetPropertyChanged();
					GetPropertyChanged().Remove(value);
					if ((hadHandlers == true) && !(bool)GetPropertyChanged())
					{
						unsafe
						{
							Module1.unlink_event_MeasurementsDictionary_PropertyChanged(m_proxy.Proxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs  e)
		{
			try
			{
				if (m_PropertyChanged != null)
				{
					object[] param = new object[] {sender, e};
					((Jaltevio.System.WeakMulticastDelegate)m_PropertyChanged).Invoke(param);
				}
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}
		
		public virtual void  ReadXml(XmlReader r)
		{
			// Clears first, so after the read the dictionary holds only what the XML lists and
			// nothing from before.
			this.Clear();
			Assembly asm  = Assembly.GetExecutingAssembly();
			
			// The reader must be positioned on the element named by ItemsName. ReadStartElement
			// throws XmlException otherwise; if the name matches, it moves inside the element.
			r.ReadStartElement( m_itemsName);
			// An end tag straight after the start tag means there are no item elements. WriteXml
			// always writes a full end tag, so an empty dictionary reads back as exactly this
			// case.
			if ( r.NodeType != XmlNodeType.EndElement)
			{
				// Each pass handles one item element. Its key attribute is read while the reader
				// is still on the start tag, and only then does ReadStartElement step inside. If
				// the attribute is missing, GetAttribute returns null, and Assembly.GetType throws
				// ArgumentNullException on it.
				do
				{
					// The type name is resolved first in the executing assembly, then in the other
					// loaded assemblies. A name that is not found gives a null key.
					Type shapeType  = ResolveShapeType( asm, r.GetAttribute( m_keyName));
					r.ReadStartElement( m_itemName);
					if ( r.NodeType != XmlNodeType.EndElement)
					{
						do
						{
							// Each Measurement element carries its name in a Name attribute, which
							// is read as an LIString before the reader moves on.
							Jaltevio.System.LIString measurementName  = Jaltevio.System.Xml.Helper.ReadAttributeLIString(r, "Name");
							// On a self-closing Measurement element, ReadStartElement moves
							// straight past it. WriteXml emits these elements empty, so no
							// matching ReadEndElement is needed.
							r.ReadStartElement( "Measurement");
							// Every measurement in the group is added under the same resolved
							// type, which may be null.
							Add(shapeType, measurementName);
						}
						while ( r.NodeType != XmlNodeType.EndElement);
					}
					// Consumes the item's end tag. The outer loop stops when the next node is the
					// end tag of the outer element.
					r.ReadEndElement();
				}
				while ( r.NodeType != XmlNodeType.EndElement);
			}
			r.ReadEndElement();

			GC.KeepAlive( this);
		}

		/// <summary>
		/// Looks up a type name that is not assembly-qualified, as WriteXml writes it from
		/// Type.FullName. It searches asm first, then each loaded assembly in the order
		/// GetAssemblies returns them, and takes the first match. Assemblies that are not loaded
		/// are never searched, so a type whose assembly is not yet loaded resolves to null.
		/// </summary>
		private static Type ResolveShapeType( Assembly asm, string typeName)
		{
			Type t = asm.GetType( typeName);
			if (t != null)
				return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType( typeName);
				if (t != null)
					return t;
			}
			return null;
		}

		/// <summary>
		/// Writes one item element per key. Each holds the type's FullName in the key attribute and
		/// one empty Measurement element per measurement, carrying that measurement's Name. For
		/// example, a key with two measurements becomes an item element with two Measurement
		/// children.
		/// </summary>
		public virtual void WriteXml( XmlWriter w)
		{
			w.WriteStartElement( m_itemsName);
			foreach (Type shapeType in this.Keys)
			{
				w.WriteStartElement( m_itemName);
				w.WriteAttributeString( m_keyName, shapeType.FullName);

				foreach (IMeasurement m in this[shapeType])
				{
					w.WriteStartElement( "Measurement");
					Jaltevio.System.Xml.Helper.WriteAttributeLIString(w, "Name", m.Name);
					w.WriteEndElement();
				}
				// WriteFullEndElement forces an explicit end tag even for a type with no
				// measurements. ReadXml relies on this, because it checks for an EndElement node
				// right after the item's start tag.
				w.WriteFullEndElement();
			}

			// The outer element also gets a full end tag, which is the form ReadXml's check for an
			// empty dictionary expects.
			w.WriteFullEndElement();

			GC.KeepAlive( this);
		}

		/// <summary>
		/// Returns the raw native pointer. The KeepAlive covers only this call, so a caller that
		/// holds on to the pointer must keep the wrapper alive itself.
		/// </summary>
		internal unsafe Jaltevio.Interop.Template.PageEntry* GetProxy()
		{
			try
			{
				return m_proxy.Proxy();
			}
			finally
			{
				GC.KeepAlive( this);
			}
		}

		[Browsable( false), ReadOnly( true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the handle on first access. The constructor goes through here before it
			// assigns the native proxy. The catch rethrows the exception unchanged.
			get
			{
				if (m_proxy == null)
				{
					try
					{
						m_proxy = new Jaltevio.Interop.Template.MeasurementsDictionaryHandle();
					}
					catch
					{
						throw;
					}
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Runs Library.Initialize once, before the first instance is built or any static member is
		/// used.
		/// </summary>
		static MeasurementsDictionary()
		{
			
			Jaltevio.Library.Initialize();
		}

		
		/// <summary>
		/// Builds the native proxy in a 160-byte block from Module1.@new, passing this wrapper and
		/// the given native object. If the native construction throws, constructed stays false and
		/// the finally frees the block with the same size. A null allocation skips construction and
		/// stores a null proxy in the handle. Intialize runs last.
		/// </summary>
		internal unsafe MeasurementsDictionary( Jaltevio.System.Template.NativeRefreshHandle* unmanagedObject)
		{
			var allocated = (Jaltevio.Interop.Template.PageEntry*)Module1.@new((ulong)160);
			Jaltevio.Interop.Template.PageEntry* proxy;
			var constructed = false;
			try
			{
				if (allocated != null)
				{
					proxy = Module1.cpp_construct_MeasurementsDictionary_Jaltevio_Interop_Jaltevio_Measurements_MeasurementsDictionary__Jaltevio_Interop_Core_WrapperObjectArgs( allocated, this, unmanagedObject, 1);
				}
				else
				{
					proxy = null;
				}
				constructed = true;
				
			}
			finally
			{
				if (!constructed)
					Module1.delete((void*)allocated, (ulong)160);
			}
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			// These default names apply to every instance built here. Callers can override them
			// through the properties afterwards.
			Intialize();
		}


		/// <summary>
		/// Clears the native proxy from the handle, as Dispose(true) does.
		/// </summary>
		private unsafe void __derived__finalize()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive( this);
		}

		
		
		/// <summary>
		/// With these defaults, WriteXml produces a MeasurementsDictionary element holding
		/// Measurements elements, each with a ShapeType attribute and Measurement children.
		/// </summary>
		private void Intialize()
		{
			this.m_itemsName = "MeasurementsDictionary";
			this.m_itemName = "Measurements";
			this.m_keyName = "ShapeType";
		}

		
		/// <summary>
		/// Only the disposing path clears the handle. A call with false does nothing.
		/// </summary>
		protected virtual unsafe void  Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive( this);
			}
		}

		/// <summary>
		/// Clears the handle, then removes the object from the finalization queue.
		/// </summary>
		public void Dispose()
		{
			Dispose( true);
			GC.SuppressFinalize( this);
			GC.KeepAlive( this);
		}
	}
}

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed handle for the dictionary's proxy. Proxy() reinterprets the stored Handle as a
	/// PageEntry* without any check.
	/// </summary>
	internal class MeasurementsDictionaryHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.PageEntry* Proxy() { return (global::Jaltevio.Interop.Template.PageEntry*)Handle; }
		public MeasurementsDictionaryHandle()
			: base()
		{
		}
	}
}

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Adds nothing to its base type except a public parameterless constructor.
	/// </summary>
	internal class IMeasurementsDictionaryRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public IMeasurementsDictionaryRegistration()
			: base()
		{
		}
	}
}
namespace Jaltevio.Measurements
{
	
	public partial class Measurer : Jaltevio.Interop.IProxyContainer,  IMeasurer,  Jaltevio.System.IExtendedPropertiesContainer,  IDisposable
	{
		/// <summary>
		/// Assigned only through ProxyHandle in the constructor. GetProxy reads it directly.
		/// </summary>
		private Jaltevio.Interop.Template.MeasurerHandle m_proxy;

		/// <summary>
		/// Returns the proxy as a NativeBlock23*, the type that MeasurerHandle.Proxy reinterprets
		/// it to.
		/// </summary>
		internal unsafe Jaltevio.Interop.Template.NativeBlock23* GetProxy()
		{
			try
			{
				return m_proxy.Proxy();
			}
			finally
			{
				GC.KeepAlive( this);
			}
		}

		[Browsable( false), ReadOnly( true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the handle on first access, as the dictionary's ProxyHandle does.
			get
			{
				if (m_proxy == null)
				{
					try
					{
						m_proxy = new Jaltevio.Interop.Template.MeasurerHandle();
					}
					catch
					{
						throw;
					}
				}
				return m_proxy;
			}
		}

		private unsafe void __derived__finalize()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive( this);
		}

		
		/// <summary>
		/// Looks up the Name extended property for this object. If one is set, its localized text
		/// is returned; otherwise the base implementation's result is returned.
		/// </summary>
		public override string  ToString()
		{
			Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[ this];
			// The cast to object compares the reference itself, so any == operator defined on
			// LIString is bypassed.
			if ((object)name != null)
			{
				return name.LocalizedString;
			}
			else
			{
				return base.ToString();
			} 
		}

		
		/// <summary>
		/// Uses the same build-or-free steps as the dictionary constructor, but with a 96-byte
		/// block and an extra true argument. There is no Intialize step. The closing KeepAlive
		/// keeps the wrapper alive until the handle holds the proxy.
		/// </summary>
		internal unsafe Measurer( Jaltevio_.System.Template.UnmanagedMeasurerSource* unmanagedObject)
		{
			var allocated = (Jaltevio.Interop.Template.NativeBlock23*)Module1.@new((ulong)96);
			Jaltevio.Interop.Template.NativeBlock23* proxy;
			var constructed = false;
			try
			{
				if (allocated != null)
				{
					proxy = Module1.cpp_construct_Measurer_Jaltevio_Interop_Jaltevio_Measurements_Measurer_Jaltevio_Measurements_IMeasurer_Jaltevio_System_IExtendedPropertiesContainer__Jaltevio_Interop_Core_WrapperObjectArgs( allocated, this, unmanagedObject, true, 1);
				}
				else
				{
					proxy = null;
				}
				constructed = true;
				
			}
			finally
			{
				if (!constructed)
					Module1.delete((void*)allocated, (ulong)96);
			}
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;

			GC.KeepAlive( this);
		}
		
		/// <summary>
		/// As in the dictionary, only the disposing path clears the handle.
		/// </summary>
		protected virtual unsafe void  Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive( this);
			}
		}

		/// <summary>
		/// Clears the handle, then removes the object from the finalization queue.
		/// </summary>
		public void Dispose()
		{
			Dispose( true);
			GC.SuppressFinalize( this);
			GC.KeepAlive( this);
		}
	}
}

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed handle for the measurer's proxy. Proxy() reinterprets the stored Handle as a
	/// NativeBlock23*.
	/// </summary>
	internal class MeasurerHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock23* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock23*)Handle; }
		public MeasurerHandle()
			: base()
		{
		}
	}
}

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Like IMeasurementsDictionaryRegistration, it has only a public parameterless constructor
	/// over its base.
	/// </summary>
	internal class IMeasurerRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public IMeasurerRegistration()
			: base()
		{
		}
	}
}
