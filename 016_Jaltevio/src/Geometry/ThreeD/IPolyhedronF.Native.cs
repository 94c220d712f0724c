/*
 * Wraps a native polyhedron object in managed classes that expose events and IDisposable.
 * PolyhedronShapeBase holds a PolyhedronShapeProxy in m_proxy, plus four WeakMulticastDelegate
 * lists that are created on first use. SizeablePolyhedronShapeBase adds the Resizing and Resized
 * events and six float corner properties, and PolyhedronF is the concrete class. In every event
 * accessor, add passes the raw proxy pointer to a Module1 function only when the list's bool value
 * was false before the handler was added. Remove calls a paired function only when removal turns
 * that value from true to false. Dispose(true) clears the proxy handle, and PolyhedronF clears it
 * once more in its override before the base runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Geometry.ThreeD
{
	/// <summary>Multi-dimensional polygon, where all facets are parallelograms except the first and the last one. A facet may have 3, 4 or more vertices. The polygon sides have floating-point coordinates.</summary>
	public abstract class PolyhedronShapeBase : Jaltevio.Geometry.ThreeD.Shape, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, Jaltevio.Geometry.ThreeD.IBitmapShapeConvertible, Jaltevio.ObjectSets.IAttributeValue, IDisposable
	{
		// Data:
		internal Jaltevio.Interop.Template.PolyhedronShapeProxy m_proxy = new Jaltevio.Interop.Template.PolyhedronShapeProxy();
		/// <summary>
		/// Each event keeps its handlers in its own WeakMulticastDelegate. These fields stay null
		/// until the matching Get method first runs, so an instance that is never subscribed to or
		/// raised allocates none of them.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_Moving;
		private Jaltevio.System.WeakMulticastDelegate m_Moved;
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

		// Methods:
		public virtual Jaltevio.Geometry.AxisEnum Axes
		{
			get;
		}

		public virtual Jaltevio.Geometry.IBoxD BoundingBoxND
		{
			get;
		}

		public virtual Jaltevio.Geometry.IShapeSet ShapeSet
		{
			get;
		}

		/// <summary>
		/// Creates the Moving list on first use and returns that same instance afterwards. The add,
		/// remove and raise paths all go through here, so none of them ever works on a null list.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate GetMoving()
		{
			if (this.m_Moving == null)
				this.m_Moving = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_Moving;
		}

		/// <summary>Occurs when the shape is being moved.</summary>
		public virtual unsafe event Jaltevio.Geometry.MoveEventHandler Moving
		{
			add
			{
				bool m_Moving_hasValue;
				// The list's explicit bool conversion is read before Add because the check below
				// is about the state before this handler joined. Swapping these two lines would
				// change when bfeb runs.
				m_Moving_hasValue = (bool)this.GetMoving();
				this.GetMoving().Add(value);
				if ((m_Moving_hasValue == false))
				{
					// Module1.bfeb receives the raw NativeInteropRecord21 pointer only on that
					// transition. Any later additions that find the value already true just grow
					// the managed list.
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					Module1.bfeb(proxy);
				}
				// Keeps this object reachable until this point, so the garbage collector cannot
				// reclaim it, or what m_proxy holds, while the raw pointer taken from m_proxy is
				// still in use.
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_Moving_hasValue;
				m_Moving_hasValue = (bool)this.GetMoving();
				this.GetMoving().Remove(value);
				// bfea runs only when this Remove flips the list's bool value from true to false.
				// If the value was already false, or is still true after removal, no native call
				// is made.
				if ((m_Moving_hasValue && ((bool)this.GetMoving() == false)))
				{
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					Module1.bfea(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_Moving(object sender, Jaltevio.Geometry.IMoveEventArgs e)
		{
			// Packs sender and e, in that order, into an object array for the list's Invoke.
			// Because it goes through GetMoving, raising with no subscribers still creates an
			// empty list.
			GetMoving().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetMoved()
		{
			if (this.m_Moved == null)
				this.m_Moved = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_Moved;
		}

		/// <summary>Occurs when the shape has been moved.</summary>
		public virtual unsafe event Jaltevio.Geometry.MoveEventHandler Moved
		{
			add
			{
				bool m_Moved_hasValue;
				m_Moved_hasValue = (bool)this.GetMoved();
				this.GetMoved().Add(value);
				if ((m_Moved_hasValue == false))
				{
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					// Moved follows the same pattern as Moving, with bfdz on the first add and
					// bfdy on the last remove.
					Module1.bfdz(proxy);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_Moved_hasValue;
				m_Moved_hasValue = (bool)this.GetMoved();
				this.GetMoved().Remove(value);
				if ((m_Moved_hasValue && ((bool)this.GetMoved() == false)))
				{
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					Module1.bfdy(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_Moved(object sender, Jaltevio.Geometry.IMoveEventArgs e)
		{
			GetMoved().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>Returns <see cref="Jaltevio.Geometry.IBoxD"/> box in parent coordinates bounding the shape.</summary>
		public virtual Jaltevio.Geometry.IBoxD BoundingBox
		{
			get;
		}

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (this.m_PropertyChanging == null)
				this.m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_PropertyChanging;
		}

		/// <summary>Occurs before a change in the value a property.</summary>
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool m_PropertyChanging_hasValue;
				m_PropertyChanging_hasValue = (bool)this.GetPropertyChanging();
				this.GetPropertyChanging().Add(value);
				if ((m_PropertyChanging_hasValue == false))
				{
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					// The NativeInteropRecord21 pointer is reinterpreted as IndexState* to match
					// bfef's parameter type. A C# pointer cast changes only the static type, not
					// the address.
					Module1.bfef(((Jaltevio.Interop.Template.IndexState*)proxy));
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_PropertyChanging_hasValue;
				m_PropertyChanging_hasValue = (bool)this.GetPropertyChanging();
				this.GetPropertyChanging().Remove(value);
				if ((m_PropertyChanging_hasValue && ((bool)this.GetPropertyChanging() == false)))
				{
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					Module1.bfee(((Jaltevio.Interop.Template.IndexState*)proxy));
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (this.m_PropertyChanged == null)
				this.m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_PropertyChanged;
		}

		/// <summary>Occurs after a change in the value a property.</summary>
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool m_PropertyChanged_hasValue;
				m_PropertyChanged_hasValue = (bool)this.GetPropertyChanged();
				this.GetPropertyChanged().Add(value);
				if ((m_PropertyChanged_hasValue == false))
				{
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					// PropertyChanged pairs bfed on add with bfec on remove, using the same
					// IndexState* cast as PropertyChanging.
					Module1.bfed(((Jaltevio.Interop.Template.IndexState*)proxy));
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_PropertyChanged_hasValue;
				m_PropertyChanged_hasValue = (bool)this.GetPropertyChanged();
				this.GetPropertyChanged().Remove(value);
				if ((m_PropertyChanged_hasValue && ((bool)this.GetPropertyChanged() == false)))
				{
					Jaltevio.Interop.NativeInteropRecord21* proxy = this.m_proxy.Proxy();
					Module1.bfec(((Jaltevio.Interop.Template.IndexState*)proxy));
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>Attribute value where <see cref="Jaltevio.ObjectSets.IAttributeValue.Value"/> is the same object.</summary>
		public virtual Jaltevio.ObjectSets.IAttribute Attribute
		{
			get;
		}

		/// <summary>Object's key in the attribute.</summary>
		public virtual Jaltevio.ObjectSets.Key Key
		{
			get;
		}

		// Returns the native proxy if it exists.
		internal unsafe Jaltevio.Interop.NativeInteropRecord21* GetProxy()
		{
			Jaltevio.Interop.NativeInteropRecord21* value;
			// The Sizeable subclass's Resizing and Resized accessors get the pointer through this
			// method. The call to Proxy is paired with a keep-alive of this object until the value
			// has been read.
			value = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return value;
		}

		/// <summary>Representation of the handle to the underlying native object.</summary>
		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// m_proxy already gets an instance from its field initializer, so this branch runs
				// only if the field has become null. Either way, callers of ProxyHandle never
				// receive null.
				if ((this.m_proxy == null))
					this.m_proxy = new Jaltevio.Interop.Template.PolyhedronShapeProxy();
				return this.m_proxy;
			}
		}

		internal virtual unsafe void OnResizing(Jaltevio_.System.Template.NativeHandle63* e)
		{
			// OnResizing and OnResized both hand their pointer straight to Module1.bovy. Neither
			// one raises the managed Resizing or Resized events.
			Module1.bovy(e);
			GC.KeepAlive(this);
		}

		internal virtual unsafe void OnResized(Jaltevio_.System.Template.NativeHandle63* e)
		{
			Module1.bovy(e);
			GC.KeepAlive(this);
		}

		internal virtual unsafe void OnInvalidated(Jaltevio.System.Template.NativeResourceEleven* e)
		{
			// Forwards the invalidation pointer to Module1.bqck, then keeps this object alive past
			// that call.
			Module1.bqck(e);
			GC.KeepAlive(this);
		}
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the disposing path does any work. A call with false returns without touching
			// the handle.
			if (disposing)
			{
				// Setting Handle to default clears the proxy's native pointer. Going through
				// ProxyHandle rather than m_proxy means a null field is replaced with a fresh
				// proxy instead of throwing.
				this.ProxyHandle.Handle = default;
				GC.KeepAlive(this);
			}
		}
		public void Dispose()
		{
			// Dispose(true) dispatches virtually, so PolyhedronF's override runs first.
			// SuppressFinalize then tells the runtime not to finalize this object later.
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	} // class PolyhedronShapeBase

	/// <summary>Multi-dimensional polygon, where all facets are parallelograms except the first and the last one. A facet may have 3, 4 or more vertices. The polygon sides have floating-point coordinates.</summary>
	public abstract class SizeablePolyhedronShapeBase : Jaltevio.Geometry.ThreeD.PolyhedronShapeBase,
		Jaltevio.Geometry.ThreeD.ISizeableND
	{
		// Data:
		private Jaltevio.System.WeakMulticastDelegate m_Resizing;
		/// <summary>
		/// The resize handler lists are built lazily, like the base class lists. They are private
		/// to this level, so the base class's Get methods never see them.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_Resized;

		// Methods:
		private Jaltevio.System.WeakMulticastDelegate GetResizing()
		{
			if (this.m_Resizing == null)
				this.m_Resizing = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_Resizing;
		}

		/// <summary>Occurs when the shape is resizing.</summary>
		public virtual unsafe event Jaltevio.Geometry.ResizeEventHandler Resizing
		{
			add
			{
				bool m_Resizing_hasValue;
				m_Resizing_hasValue = (bool)this.GetResizing();
				this.GetResizing().Add(value);
				if ((m_Resizing_hasValue == false))
					Module1.bfdx(this.GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_Resizing_hasValue;
				m_Resizing_hasValue = (bool)this.GetResizing();
				this.GetResizing().Remove(value);
				if ((m_Resizing_hasValue && ((bool)this.GetResizing() == false)))
					Module1.bfdw(this.GetProxy());
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_Resizing(object sender, Jaltevio.Geometry.IResizeEventArgs e)
		{
			GetResizing().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetResized()
		{
			if (this.m_Resized == null)
				this.m_Resized = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_Resized;
		}

		/// <summary>Occurs when the shape has been resized.</summary>
		public virtual unsafe event Jaltevio.Geometry.ResizeEventHandler Resized
		{
			add
			{
				bool m_Resized_hasValue;
				m_Resized_hasValue = (bool)this.GetResized();
				this.GetResized().Add(value);
				if ((m_Resized_hasValue == false))
					Module1.bfdv(this.GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_Resized_hasValue;
				m_Resized_hasValue = (bool)this.GetResized();
				this.GetResized().Remove(value);
				if ((m_Resized_hasValue && ((bool)this.GetResized() == false)))
					Module1.bfdu(this.GetProxy());
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_Resized(object sender, Jaltevio.Geometry.IResizeEventArgs e)
		{
			GetResized().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>
		/// X1 through Z2 are plain auto-properties. Setting them makes no Module1 call and raises
		/// none of the events here, and nothing enforces any order between the 1 and 2 values.
		/// </summary>
		public virtual float X1
		{
			get;
			set;
		}

		public virtual float Y1
		{
			get;
			set;
		}

		public virtual float Z1
		{
			get;
			set;
		}

		public virtual float X2
		{
			get;
			set;
		}

		public virtual float Y2
		{
			get;
			set;
		}

		public virtual float Z2
		{
			get;
			set;
		}
	} // class SizeablePolyhedronShapeBase

	/// <summary>
	/// Concrete polyhedron class. Its only addition is a Dispose override that releases the proxy
	/// before the base disposal runs.
	/// </summary>
	public class PolyhedronF : Jaltevio.Geometry.ThreeD.SizeablePolyhedronShapeBase,
		Jaltevio.Geometry.ThreeD.IPolyhedronF
	{
		// Destructor:
		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The try/finally makes base.Dispose(true) run even if ReleaseProxy throws, and
				// the exception still propagates afterwards. With disposing false, only the base
				// is called.
				try
				{
					ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		// Methods:
		private unsafe void ReleaseProxy()
		{
			// Clears the handle through ProxyHandle. base.Dispose(true) then repeats the same
			// assignment.
			this.ProxyHandle.Handle = default;
			GC.KeepAlive(this);
		}
	} // class PolyhedronF
} // namespace Jaltevio.Geometry.ThreeD
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// SafeProxyHandle subclass with an empty constructor, so all of its handle behaviour comes
	/// from the base type.
	/// </summary>
	internal class PolyhedronShapeProxy : SafeProxyHandle
	{
		public PolyhedronShapeProxy() { }
	}
} // namespace Jaltevio.Interop.Template
