/*
 * Gives 2D shapes a managed peer over a native object, reached through m_proxy, a handle that is
 * created with the shape and handed out by GetProxy and ProxyHandle. Each of the five events keeps
 * its handlers in a lazily created weak delegate list. Module1 connects the native notification
 * when an add finds the list converting to false, and disconnects it when a remove turns the list
 * from true to false. The matching raise_ method invokes the list with sender and args, and
 * Dispose(true) clears the handle.
 */
using System;
using Jaltevio_;
using Jaltevio.System.Collections;
using Jaltevio_.System.Template;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Jaltevio.Interop.Template;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio_.Geometry.TwoD.Template;
using Jaltevio.Drawing;
using Jaltevio.Windows;
using Jaltevio_.Drawing.Template;
using Jaltevio_.System.Collections.Template;
using Jaltevio.ObjectSets;

namespace Jaltevio.Geometry.TwoD
{
	public abstract class ShapeBase : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, Jaltevio.ObjectSets.IAttributeValue, global::System.ICloneable, global::System.IDisposable
	{
		/// <summary>
		/// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
		/// work, which is not here: the shapes whose coordinates are held here override it.
		/// </summary>
		public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
		{
			// Thrown on every call in this base class, with the message passed through
			// Library.LocalizedString first.
			throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
		}

		/// <summary>
		/// This property and BoundingBoxND, ShapeSet, BoundingBox, DataBounds, StandardProperties,
		/// Runs, Attribute and Key are get-only auto-properties with no initializer. The empty
		/// constructor sets none of them, so in this class they read their type's default, such as
		/// null or zero, unless a derived class overrides them.
		/// </summary>
		public virtual AxisEnum Axes
		{
			get;
		}
		public virtual IBoxD BoundingBoxND
		{
			get;
		}
		public virtual IShapeSet ShapeSet
		{
			get;
		}
		/// <summary>
		/// Created with the shape. The event accessors and GetProxy read this field directly.
		/// </summary>
		internal ResizableShapeProxyHandle m_proxy = new ResizableShapeProxyHandle();
		/// <summary>
		/// Handler list for Moving, left null until the first GetMoving call; every other event
		/// here uses the same field-and-getter shape.
		/// </summary>
		private WeakMulticastDelegate m_Moving;
		
		/// <summary>
		/// Creates the list on first use, so the accessors and raise_Moving never meet a null list.
		/// </summary>
		private WeakMulticastDelegate GetMoving()
		{
			if (m_Moving == null)
			{
				m_Moving = new WeakMulticastDelegate();
			}
			return m_Moving;
		}
		public virtual unsafe event MoveEventHandler Moving
		{
			add
			{
				bool proxyBound;
				// Read before the add: ConnectMoving runs only when the list converted to false at
				// this point, so adds made while it already converts to true do not connect again.
				proxyBound = ((bool) GetMoving());
				GetMoving().Add(value);
				if (!(proxyBound))
				{
					// This reads m_proxy directly, not through ProxyHandle.
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					// Keeps this peer, and so the handle it owns, reachable at least until the
					// pointer has been read from m_proxy.
					GC.KeepAlive(this);
					Module1.ConnectMoving(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool proxyBound;
				// The value is compared before and after Remove. DisconnectMoving runs only on a
				// change from true to false, and expected holds that true, so a remove that leaves
				// the list converting to true keeps the native hook.
				proxyBound = ((bool) GetMoving());
				GetMoving().Remove(value);
				if ((((proxyBound == expected)) && (!((bool) GetMoving()))))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectMoving(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_Moving(object sender, IMoveEventArgs e)
		{
			// Handlers receive sender and e, in that order, packed into an object array that the
			// list dispatches.
			GetMoving().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_Moved;
		
		private WeakMulticastDelegate GetMoved()
		{
			if (m_Moved == null)
			{
				m_Moved = new WeakMulticastDelegate();
			}
			return m_Moved;
		}
		public virtual unsafe event MoveEventHandler Moved
		{
			add
			{
				bool proxyBound;
				// Same rule as Moving: connect when the list converted to false before the add,
				// and disconnect when a remove takes it from true to false, here for the native
				// Moved hook.
				proxyBound = ((bool) GetMoved());
				GetMoved().Add(value);
				if (!(proxyBound))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectMoved(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool proxyBound;
				proxyBound = ((bool) GetMoved());
				GetMoved().Remove(value);
				if ((((proxyBound == expected)) && (!((bool) GetMoved()))))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectMoved(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_Moved(object sender, IMoveEventArgs e)
		{
			GetMoved().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		public virtual RectangleD BoundingBox
		{
			get;
		}
		public virtual RectangleD DataBounds
		{
			get;
		}
		/// <summary>
		/// Stored on this peer only and never passed to Module1; a Clone shares the same object
		/// reference.
		/// </summary>
		private object m_tag;
		public virtual object Tag
		{
			get
			{
				return m_tag;
			}
			set
			{
				m_tag = value;
			}
		}
		private WeakMulticastDelegate m_Invalidated;
		
		private WeakMulticastDelegate GetInvalidated()
		{
			if (m_Invalidated == null)
			{
				m_Invalidated = new WeakMulticastDelegate();
			}
			return m_Invalidated;
		}
		public virtual unsafe event InvalidateEventHandler Invalidated
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetInvalidated());
				GetInvalidated().Add(value);
				if (!(proxyBound))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectInvalidated(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool proxyBound;
				proxyBound = ((bool) GetInvalidated());
				GetInvalidated().Remove(value);
				if ((((proxyBound == expected)) && (!((bool) GetInvalidated()))))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectInvalidated(proxy);
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_Invalidated(object sender, IInvalidateEventArgs e)
		{
			GetInvalidated().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		/// <summary>
		/// GraphicPropertiesCollection and EditingMode are plain auto-properties here: a set stores
		/// the value on this peer only, and the getter returns it.
		/// </summary>
		public virtual IGraphicPropertiesCollection GraphicPropertiesCollection
		{
			get;
			set;
		}
		public virtual IStandardProperties StandardProperties
		{
			get;
		}
		public virtual EditingModeEnum EditingMode
		{
			get;
			set;
		}
		public virtual byte[] Runs
		{
			get;
		}
		private WeakMulticastDelegate m_PropertyChanging;
		
		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetPropertyChanging());
				GetPropertyChanging().Add(value);
				if (!(proxyBound))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					// For the property-change hooks the proxy pointer is cast to IndexInfo*; a C#
					// pointer cast keeps the address and only changes the declared type.
					Module1.ConnectPropertyChanging(((IndexInfo*) proxy));
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool proxyBound;
				proxyBound = ((bool) GetPropertyChanging());
				GetPropertyChanging().Remove(value);
				if ((((proxyBound == expected)) && (!((bool) GetPropertyChanging()))))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectPropertyChanging(((IndexInfo*) proxy));
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		private WeakMulticastDelegate m_PropertyChanged;
		
		private WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
			{
				m_PropertyChanged = new WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool proxyBound;
				proxyBound = ((bool) GetPropertyChanged());
				GetPropertyChanged().Add(value);
				if (!(proxyBound))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.ConnectPropertyChanged(((IndexInfo*) proxy));
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool expected = true;
				bool proxyBound;
				proxyBound = ((bool) GetPropertyChanged());
				GetPropertyChanged().Remove(value);
				if ((((proxyBound == expected)) && (!((bool) GetPropertyChanged()))))
				{
					NativeInteropRecord22* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.DisconnectPropertyChanged(((IndexInfo*) proxy));
				}
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] {
			sender, e});
			GC.KeepAlive(this);
		}
		public virtual Jaltevio.ObjectSets.IAttribute Attribute
		{
			get;
		}
		public virtual Jaltevio.ObjectSets.Key Key
		{
			get;
		}
		/// <summary>
		/// A copy of this peer with the same values, over the same native object.
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone copies fields by reference, so the clone shares m_proxy and
			// disposing either copy clears the handle for both. It also shares any handler list
			// already created, while a list that is still null gets created separately by each
			// copy.
			return MemberwiseClone();
		}
		/// <summary>
		/// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
		/// </summary>
		public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
		{
			// GetProxy supplies the native pointer. The explicit cast throws InvalidCastException
			// if Module1 returns an object that is not an IBitmapShapeND, and lets null through.
			return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
		}
		/// <summary>
		/// The pointer comes from the field directly, which is created with the shape.
		/// </summary>
		internal unsafe NativeInteropRecord22* GetProxy()
		{
			NativeInteropRecord22* proxy;
			{
				proxy = m_proxy.Proxy();
				GC.KeepAlive(this);
				return proxy;
			}
		}
		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Recreates an empty handle when the field is null, so Dispose and
				// ClearProxyHandle, which go through this property, always have an object to set
				// Handle on.
				if (m_proxy == null)
				{
					m_proxy = new ResizableShapeProxyHandle();
				}
				return m_proxy;
			}
		}
		/// <summary>Clears out the reference to the wrapped object, rendering the .NET peer unusable.</summary>
		private unsafe void ClearProxyHandle()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		internal virtual unsafe void OnResizing(NativeHandle63* e)
		{
			// OnResizing and OnResized both hand the native pointer to the same ForwardResizeEvent
			// call, and nothing on the managed side tells the two apart.
			Module1.ForwardResizeEvent(e);
			GC.KeepAlive(this);
		}
		internal virtual unsafe void OnResized(NativeHandle63* e)
		{
			Module1.ForwardResizeEvent(e);
			GC.KeepAlive(this);
		}
		public ShapeBase()
		{
		}
		/// <summary>
		/// disposing true clears the native handle, and afterwards this peer can no longer reach its
		/// native object. disposing false does nothing.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Set through ProxyHandle, so this is the handle object m_proxy holds, which any
				// clone shares.
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
