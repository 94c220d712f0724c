/*
 * Managed peers for engine-held two-dimensional shapes, each reaching a native record through a
 * proxy handle. Every event keeps its handlers in a lazily created WeakMulticastDelegate. Its add
 * and remove accessors call a native Module1 hook only when the container's Boolean value flips
 * across an add or a remove. The raise_ methods pack sender and arguments into a two-slot array
 * for Invoke. EditableShapeBase and EllipseShapeBase repeat one layout over different record
 * types, and each resizable subclass adds Resizing, Resized and four float coordinates. GetProxy
 * dereferences m_proxy without creating it, so the ProxyHandle getter must run first.
 */
namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Adds two resize events and four corner coordinates to ChainShapeBase; its native hooks take
	/// their pointer from the inherited GetProxy.
	/// </summary>
	public abstract class ResizableShapeBase : ChainShapeBase, ISizeable
	{
		/// <summary>
		/// Both containers stay null until an add, remove or raise first reaches their getter; all
		/// three paths go through the getter, so none of them sees null.
		/// </summary>
		private global::Jaltevio.System.WeakMulticastDelegate m_Resizing;
		private global::Jaltevio.System.WeakMulticastDelegate m_Resized;
		/// <summary>
		/// Allocates on the first call only; later calls return the same container, so handlers
		/// added earlier are kept.
		/// </summary>
		private global::Jaltevio.System.WeakMulticastDelegate GetResizing()
		{
			if (m_Resizing == null)
			{
				m_Resizing = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resizing;
		}
		public virtual unsafe event ResizeEventHandler Resizing
		{
			add
			{
				// The container's Boolean value is read before the add. bduv runs only if it was
				// false: the first add reads false and calls bduv, while a second add reads true
				// and skips it, so the hook is never doubled.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResizing();
				GetResizing().Add(value);
				if (!hadHandlers)
				{
					Module1.bduv(GetProxy());
				}
				// Keeps this object reachable up to this point, so the GC cannot reclaim it before
				// the accessor has finished with the native pointer.
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				// The value is read before and after the Remove, and bduu runs only on a change
				// from true to false, i.e. after the last handler goes. A remove while the value
				// is already false calls nothing.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResizing();
				GetResizing().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetResizing())
				{
					Module1.bduu(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Resizing(global::System.Object sender, IResizeEventArgs e)
		{
			// Sender goes in slot 0 and e in slot 1, the order of the handler signature, because
			// Invoke receives them as one array.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			// Raising with no subscribers still creates the container through the getter before
			// Invoke runs.
			GetResizing().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetResized()
		{
			if (m_Resized == null)
			{
				m_Resized = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resized;
		}
		public virtual unsafe event ResizeEventHandler Resized
		{
			add
			{
				// Same first-add rule as Resizing, with bdut as the hook; the last remove calls
				// bdus instead.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResized();
				GetResized().Add(value);
				if (!hadHandlers)
				{
					Module1.bdut(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResized();
				GetResized().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetResized())
				{
					Module1.bdus(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Resized(global::System.Object sender, IResizeEventArgs e)
		{
			// Built the same way as for Resizing: sender first, then e.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetResized().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// These coordinates are auto-properties. Setting one changes only its managed backing
		/// field; it makes no native call and raises neither resize event.
		/// </summary>
		public virtual global::System.Single X1
		{
			get;
			set;
		}
		public virtual global::System.Single Y1
		{
			get;
			set;
		}
		public virtual global::System.Single X2
		{
			get;
			set;
		}
		public virtual global::System.Single Y2
		{
			get;
			set;
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Declares nothing of its own beyond the SafeProxyHandle base.
	/// </summary>
	internal class ShapeProxyHandle2 : SafeProxyHandle
	{
		public ShapeProxyHandle2()
		{
		}
	}
}
namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Declares no members of its own; it only carries the IConversionRegistration interface.
	/// </summary>
	internal class ICircleFRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public ICircleFRegistration()
		{
		}
	}
	/// <summary>
	/// Peer whose move, invalidate and property-change hooks take the native pointer directly from
	/// m_proxy.Proxy(). It also holds a caller-owned Tag, supports shallow cloning and bitmap
	/// conversion, and clears the handle on disposal.
	/// </summary>
	public abstract class EditableShapeBase : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, Jaltevio.ObjectSets.IAttributeValue, global::System.ICloneable, global::System.IDisposable
	{
		/// <summary>
		/// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
		/// work, which is not here: the shapes whose coordinates are held here override it.
		/// </summary>
		public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
		{
			// This always throws, so an override must not call base.Move. The message passes
			// through Library.LocalizedString before the exception is built.
			throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
		}

		/// <summary>
		/// Only the ProxyHandle getter in this class creates this field. GetProxy and every event
		/// accessor's native branch call Proxy() on it, so while it is null those paths throw
		/// NullReferenceException.
		/// </summary>
		internal global::Jaltevio.Interop.Template.EditableShapeProxyHandle m_proxy;
		private global::Jaltevio.System.WeakMulticastDelegate m_Moving;
		private global::Jaltevio.System.WeakMulticastDelegate m_Moved;
		/// <summary>
		/// Read and written only through Tag; Clone copies the reference, so a clone shares the
		/// same tag object.
		/// </summary>
		private global::System.Object m_tag;
		private global::Jaltevio.System.WeakMulticastDelegate m_Invalidated;
		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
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
		/// Lazily creates the Moving container, on the same pattern as the other event getters.
		/// </summary>
		private global::Jaltevio.System.WeakMulticastDelegate GetMoving()
		{
			if (m_Moving == null)
			{
				m_Moving = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Moving;
		}
		public virtual unsafe event MoveEventHandler Moving
		{
			add
			{
				// bdxo runs when the container's value changes from false to true across this add,
				// and bdxn when it changes from true to false across a remove.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoving();
				GetMoving().Add(value);
				if (!hadHandlers)
				{
					// Reads the pointer straight from m_proxy; GetProxy would return the same cast
					// of the handle's Handle.
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxo(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoving();
				GetMoving().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetMoving())
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxn(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Moving(global::System.Object sender, IMoveEventArgs e)
		{
			// Sender and e are passed to Invoke packed into one array.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetMoving().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetMoved()
		{
			if (m_Moved == null)
			{
				m_Moved = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Moved;
		}
		public virtual unsafe event MoveEventHandler Moved
		{
			add
			{
				// bdxm hooks Moved on the first add, and bdxl unhooks it once a remove leaves the
				// container false.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoved();
				GetMoved().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxm(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoved();
				GetMoved().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetMoved())
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxl(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Moved(global::System.Object sender, IMoveEventArgs e)
		{
			// Raising creates the Moved container if no add or remove has yet done so.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetMoved().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		public virtual global::Jaltevio.Drawing.RectangleD BoundingBox
		{
			get;
		}
		public virtual global::Jaltevio.Drawing.RectangleD DataBounds
		{
			get;
		}
		/// <summary>
		/// Plain field access: changing Tag raises neither PropertyChanging nor PropertyChanged and
		/// reaches no native code.
		/// </summary>
		public virtual global::System.Object Tag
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
		private global::Jaltevio.System.WeakMulticastDelegate GetInvalidated()
		{
			if (m_Invalidated == null)
			{
				m_Invalidated = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Invalidated;
		}
		public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
		{
			add
			{
				// bdxg is called only when the first handler arrives; bdxf is called only when the
				// last one leaves.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetInvalidated();
				GetInvalidated().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxg(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetInvalidated();
				GetInvalidated().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetInvalidated())
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxf(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Invalidated(global::System.Object sender, Jaltevio.Windows.IInvalidateEventArgs e)
		{
			// Same two-slot packing as the move events, with an IInvalidateEventArgs in slot 1.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetInvalidated().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// An auto-property: assigning it stores the reference only and makes no native call.
		/// </summary>
		public virtual Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection
		{
			get;
			set;
		}
		public virtual Jaltevio.Drawing.IStandardProperties StandardProperties
		{
			get;
		}
		public virtual EditingModeEnum EditingMode
		{
			get;
			set;
		}
		public virtual global::System.Byte[] Runs
		{
			get;
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The property-change hooks follow the same first-add and last-remove rule, with
				// bdxs to hook and bdxr to unhook.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// The same address is reinterpreted as an IndexEntry pointer, the type bdxs
					// takes; a pointer cast converts no data.
					Module1.bdxs((Jaltevio.Interop.Template.IndexEntry*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetPropertyChanging())
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxr((Jaltevio.Interop.Template.IndexEntry*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging(global::System.Object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			// Handlers receive sender and the IPropertyChangingEventArgs through one object array.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetPropertyChanging().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
			{
				m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanged();
				// bdxq on the first PropertyChanged handler and bdxp after the last, also passing
				// the address as an IndexEntry pointer.
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxq((Jaltevio.Interop.Template.IndexEntry*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetPropertyChanged())
				{
					Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdxp((Jaltevio.Interop.Template.IndexEntry*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged(global::System.Object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetPropertyChanged().Invoke(args);
			global::System.GC.KeepAlive(this);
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
			// MemberwiseClone gives a shallow copy that shares m_proxy, m_tag and every event
			// container already created. A handler added through either object then reaches both,
			// and disposing either clears the shared handle. A container created only after
			// cloning belongs to one object alone.
			return MemberwiseClone();
		}
		/// <summary>
		/// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
		/// </summary>
		public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
		{
			// The pointer comes from GetProxy, so m_proxy must already exist. The explicit cast
			// throws InvalidCastException if the result is not an IBitmapShapeND; a null result
			// stays null.
			return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
		}
		/// <summary>
		/// Shared by BitmapShape and the resizable subclass; KeepAlive follows the read so that
		/// this object stays reachable until the pointer has been taken.
		/// </summary>
		internal unsafe Jaltevio.Interop.NativeInteropRecord25* GetProxy()
		{
			Jaltevio.Interop.NativeInteropRecord25* proxy = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return proxy;
		}
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the handle on the first read and returns the same one afterwards. Reading
			// this once before subscribing or calling GetProxy keeps m_proxy from being null
			// there.
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.EditableShapeProxyHandle();
				}
				return m_proxy;
			}
		}
		/// <summary>
		/// Both callbacks pass e unchanged to the same routine bovy; neither one raises a managed
		/// Resizing or Resized event.
		/// </summary>
		internal virtual unsafe void OnResizing(Jaltevio_.System.Template.NativeHandle63* e)
		{
			Module1.bovy(e);
			global::System.GC.KeepAlive(this);
		}
		internal virtual unsafe void OnResized(Jaltevio_.System.Template.NativeHandle63* e)
		{
			Module1.bovy(e);
			global::System.GC.KeepAlive(this);
		}
		public EditableShapeBase()
		{
		}
		/// <summary>
		/// Only the disposing path does work; with false it returns without touching the handle.
		/// The assignment goes through the ProxyHandle getter, so disposing a peer whose handle was
		/// never created first creates one and then sets its Handle to null.
		/// </summary>
		protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] global::System.Boolean disposing)
		{
			if (disposing) {
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Runs the disposing path, then tells the GC to skip finalization for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
	/// <summary>
	/// Resizable form of EditableShapeBase. Its hooks use the inherited GetProxy, so m_proxy must
	/// exist before the first Resizing or Resized subscription.
	/// </summary>
	public abstract class ResizableEditableShape : EditableShapeBase, ISizeable
	{
		private global::Jaltevio.System.WeakMulticastDelegate m_Resizing;
		private global::Jaltevio.System.WeakMulticastDelegate m_Resized;
		private global::Jaltevio.System.WeakMulticastDelegate GetResizing()
		{
			if (m_Resizing == null)
			{
				m_Resizing = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resizing;
		}
		public virtual unsafe event ResizeEventHandler Resizing
		{
			add
			{
				// bdxk runs on the first Resizing subscriber and bdxj after the last one is
				// removed; both are decided by the before and after reads of the container.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResizing();
				GetResizing().Add(value);
				if (!hadHandlers)
				{
					Module1.bdxk(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResizing();
				GetResizing().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetResizing())
				{
					Module1.bdxj(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Resizing(global::System.Object sender, IResizeEventArgs e)
		{
			// Sender and e are packed for Invoke, as in the base class's raise methods.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetResizing().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetResized()
		{
			if (m_Resized == null)
			{
				m_Resized = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resized;
		}
		public virtual unsafe event ResizeEventHandler Resized
		{
			add
			{
				// bdxi hooks Resized when the value goes from false to true; bdxh unhooks it on
				// the change back.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResized();
				GetResized().Add(value);
				if (!hadHandlers)
				{
					Module1.bdxi(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResized();
				GetResized().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetResized())
				{
					Module1.bdxh(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Resized(global::System.Object sender, IResizeEventArgs e)
		{
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetResized().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// Auto-properties: setting a corner changes only this managed object and raises neither
		/// resize event.
		/// </summary>
		public virtual global::System.Single X1
		{
			get;
			set;
		}
		public virtual global::System.Single Y1
		{
			get;
			set;
		}
		public virtual global::System.Single X2
		{
			get;
			set;
		}
		public virtual global::System.Single Y2
		{
			get;
			set;
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Proxy() reinterprets the stored Handle as a NativeInteropRecord25 pointer, with no check on
	/// its value.
	/// </summary>
	internal class EditableShapeProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.NativeInteropRecord25* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord25*)Handle; }
		public EditableShapeProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Declares no members of its own; it only carries the IConversionRegistration interface.
	/// </summary>
	internal class IEllipseFRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public IEllipseFRegistration()
		{
		}
	}
	/// <summary>
	/// Same peer layout as EditableShapeBase, but over ShapeProxyHandle3 and NativeInteropRecord26
	/// with its own set of native hooks. The two bases share no code, so a change made in one does
	/// not reach the other.
	/// </summary>
	public abstract class EllipseShapeBase : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, Jaltevio.ObjectSets.IAttributeValue, global::System.ICloneable, global::System.IDisposable
	{
		/// <summary>
		/// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
		/// work, which is not here: the shapes whose coordinates are held here override it.
		/// </summary>
		public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
		{
			// This always throws; overrides supply the move and must not call base.Move.
			throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
		}

		/// <summary>
		/// Created only by this class's ProxyHandle getter; GetProxy and the native branches of the
		/// event accessors dereference it.
		/// </summary>
		internal global::Jaltevio.Interop.Template.ShapeProxyHandle3 m_proxy;
		private global::Jaltevio.System.WeakMulticastDelegate m_Moving;
		private global::Jaltevio.System.WeakMulticastDelegate m_Moved;
		private global::System.Object m_tag;
		private global::Jaltevio.System.WeakMulticastDelegate m_Invalidated;
		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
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
		private global::Jaltevio.System.WeakMulticastDelegate GetMoving()
		{
			if (m_Moving == null)
			{
				m_Moving = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Moving;
		}
		public virtual unsafe event MoveEventHandler Moving
		{
			add
			{
				// bead runs on the first Moving handler, and beac after a remove leaves the
				// container false.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoving();
				GetMoving().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bead(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoving();
				GetMoving().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetMoving())
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.beac(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Moving(global::System.Object sender, IMoveEventArgs e)
		{
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetMoving().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetMoved()
		{
			if (m_Moved == null)
			{
				m_Moved = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Moved;
		}
		public virtual unsafe event MoveEventHandler Moved
		{
			add
			{
				// beab hooks Moved on the false-to-true change; beaa unhooks it on the change
				// back.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoved();
				GetMoved().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.beab(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetMoved();
				GetMoved().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetMoved())
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.beaa(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Moved(global::System.Object sender, IMoveEventArgs e)
		{
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetMoved().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		public virtual global::Jaltevio.Drawing.RectangleD BoundingBox
		{
			get;
		}
		public virtual global::Jaltevio.Drawing.RectangleD DataBounds
		{
			get;
		}
		public virtual global::System.Object Tag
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
		private global::Jaltevio.System.WeakMulticastDelegate GetInvalidated()
		{
			if (m_Invalidated == null)
			{
				m_Invalidated = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Invalidated;
		}
		public virtual unsafe event Jaltevio.Windows.InvalidateEventHandler Invalidated
		{
			add
			{
				// bdzv and bdzu follow the same rule for Invalidated.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetInvalidated();
				GetInvalidated().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdzv(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetInvalidated();
				GetInvalidated().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetInvalidated())
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.bdzu(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Invalidated(global::System.Object sender, Jaltevio.Windows.IInvalidateEventArgs e)
		{
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetInvalidated().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		public virtual Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection
		{
			get;
			set;
		}
		public virtual Jaltevio.Drawing.IStandardProperties StandardProperties
		{
			get;
		}
		public virtual EditingModeEnum EditingMode
		{
			get;
			set;
		}
		public virtual global::System.Byte[] Runs
		{
			get;
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// beah hooks on the first PropertyChanging handler and beag unhooks after the
				// last.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// Here the address is reinterpreted as an IndexLayout pointer, not an
					// IndexEntry pointer as in EditableShapeBase.
					Module1.beah((Jaltevio.Interop.Template.IndexLayout*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetPropertyChanging())
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.beag((Jaltevio.Interop.Template.IndexLayout*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging(global::System.Object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetPropertyChanging().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
			{
				m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// beaf hooks and beae unhooks PropertyChanged, also passing an IndexLayout
				// pointer.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.beaf((Jaltevio.Interop.Template.IndexLayout*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetPropertyChanged())
				{
					Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.beae((Jaltevio.Interop.Template.IndexLayout*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged(global::System.Object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			// Slot 0 holds the sender and slot 1 the event arguments, matching the handler's
			// parameter order.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetPropertyChanged().Invoke(args);
			global::System.GC.KeepAlive(this);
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
			// Shallow copy: the clone shares the ShapeProxyHandle3 and any containers already
			// created, so disposing either one clears the handle for both.
			return MemberwiseClone();
		}
		/// <summary>
		/// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
		/// </summary>
		public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
		{
			// Needs m_proxy to exist, because GetProxy does not create it; a non-null result of
			// another type throws InvalidCastException at the cast.
			return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
		}
		internal unsafe Jaltevio.Interop.NativeInteropRecord26* GetProxy()
		{
			// The NativeInteropRecord26 pointer comes from ShapeProxyHandle3's Proxy() and is
			// returned unchanged.
			Jaltevio.Interop.NativeInteropRecord26* proxy = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return proxy;
		}
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the ShapeProxyHandle3 on the first read; later reads return the same one.
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.ShapeProxyHandle3();
				}
				return m_proxy;
			}
		}
		/// <summary>
		/// Both callbacks pass e unchanged to bovy, the same routine EditableShapeBase uses, and
		/// raise no managed event.
		/// </summary>
		internal virtual unsafe void OnResizing(Jaltevio_.System.Template.NativeHandle63* e)
		{
			Module1.bovy(e);
			global::System.GC.KeepAlive(this);
		}
		internal virtual unsafe void OnResized(Jaltevio_.System.Template.NativeHandle63* e)
		{
			Module1.bovy(e);
			global::System.GC.KeepAlive(this);
		}
		public EllipseShapeBase()
		{
		}
		/// <summary>
		/// With false this returns at once. With true it clears Handle through the getter, creating
		/// a handle first if none exists yet.
		/// </summary>
		protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] global::System.Boolean disposing)
		{
			if (disposing) {
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}
		public void Dispose()
		{
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
	/// <summary>
	/// Resizable form of EllipseShapeBase; its hooks go through the inherited GetProxy and need
	/// m_proxy set before the first subscription.
	/// </summary>
	public abstract class ResizableEllipseShape : EllipseShapeBase, ISizeable
	{
		private global::Jaltevio.System.WeakMulticastDelegate m_Resizing;
		private global::Jaltevio.System.WeakMulticastDelegate m_Resized;
		private global::Jaltevio.System.WeakMulticastDelegate GetResizing()
		{
			if (m_Resizing == null)
			{
				m_Resizing = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resizing;
		}
		public virtual unsafe event ResizeEventHandler Resizing
		{
			add
			{
				// bdzz runs on the first Resizing handler and bdzy after the last is removed.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResizing();
				GetResizing().Add(value);
				if (!hadHandlers)
				{
					Module1.bdzz(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResizing();
				GetResizing().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetResizing())
				{
					Module1.bdzy(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Resizing(global::System.Object sender, IResizeEventArgs e)
		{
			// Packs sender and e for Invoke, in the same layout as every other raise method in
			// these classes.
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetResizing().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		private global::Jaltevio.System.WeakMulticastDelegate GetResized()
		{
			if (m_Resized == null)
			{
				m_Resized = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resized;
		}
		public virtual unsafe event ResizeEventHandler Resized
		{
			add
			{
				// bdzx hooks Resized on the false-to-true change; bdzw unhooks it on the change
				// back.
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResized();
				GetResized().Add(value);
				if (!hadHandlers)
				{
					Module1.bdzx(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean hadHandlers = (global::System.Boolean)GetResized();
				GetResized().Remove(value);
				if (hadHandlers && !(global::System.Boolean)GetResized())
				{
					Module1.bdzw(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Resized(global::System.Object sender, IResizeEventArgs e)
		{
			global::System.Object[] args = new object[2];
			args[0] = sender;
			args[1] = e;
			GetResized().Invoke(args);
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// Auto-properties: a set changes only this managed object and raises neither resize event.
		/// </summary>
		public virtual global::System.Single X1
		{
			get;
			set;
		}
		public virtual global::System.Single Y1
		{
			get;
			set;
		}
		public virtual global::System.Single X2
		{
			get;
			set;
		}
		public virtual global::System.Single Y2
		{
			get;
			set;
		}
	}
}
