/*
 * Gives a native axis-aligned parallelepiped a managed wrapper with events, a proxy handle and
 * disposal. ParallelepipedShapeBase owns a ParallelepipedShapeProxy and lazily built
 * WeakMulticastDelegate lists for Moving, Moved, PropertyChanging and PropertyChanged.
 * SizeableParallelepipedShapeBase adds Resizing, Resized and two corner triples, and
 * ParallelepipedF is the concrete class. A subscriber enters through an event accessor, which
 * calls into Module1 with the pointer from m_proxy only when the list's bool value changes across
 * the add or remove. Raised events leave through raise_ methods that invoke the list. Disposal
 * ends by setting the proxy handle to default.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Geometry.ThreeD
{
	/// <summary>Parallelepiped with edges parallel to the coordinate axes. The sides have floating-point coordinates.</summary>
	public abstract class ParallelepipedShapeBase : Jaltevio.Geometry.ThreeD.Shape, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, Jaltevio.Geometry.ThreeD.IBitmapShapeConvertible, Jaltevio.ObjectSets.IAttributeValue, IDisposable
	{
		// Data:
		internal Jaltevio.Interop.Template.ParallelepipedShapeProxy m_proxy = new Jaltevio.Interop.Template.ParallelepipedShapeProxy();
		/// <summary>
		/// There is one handler list per event. Each stays null until its Get method builds it, and
		/// all later access goes through that method.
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
		/// Lazy creation keeps a single list per event for the object's lifetime. Add, remove and
		/// raise_Moving all share whatever instance this returns.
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
				// Sampled before Add: the condition below tests the list's state as it was before
				// this handler joined, so the order of these two lines matters.
				m_Moving_hasValue = (bool)this.GetMoving();
				this.GetMoving().Add(value);
				if ((m_Moving_hasValue == false))
				{
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					// bfbp receives the NativeInteropRecord18 pointer taken from m_proxy. It is
					// not called again by later adds while the list's value stays true.
					Module1.bfbp(proxy);
				}
				// Holds the object reachable until here, covering the window in which the raw
				// pointer from m_proxy is passed to native code.
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_Moving_hasValue;
				m_Moving_hasValue = (bool)this.GetMoving();
				this.GetMoving().Remove(value);
				// Both conditions are needed. bfbo is skipped when the list was already false
				// before Remove, and also when it is still true after Remove.
				if ((m_Moving_hasValue && ((bool)this.GetMoving() == false)))
				{
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					Module1.bfbo(proxy);
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_Moving(object sender, Jaltevio.Geometry.IMoveEventArgs e)
		{
			// Invoke receives the arguments as an object array, sender first. If nobody ever
			// subscribed, this still creates an empty list through GetMoving.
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
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					// Moved uses the same two-sided pattern, calling bfbn on the way in and bfbm
					// on the way out.
					Module1.bfbn(proxy);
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
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					Module1.bfbm(proxy);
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
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					// bfbt takes a TableLayout pointer, so the record pointer is cast. The cast
					// changes only the static type, not the address passed.
					Module1.bfbt(((Jaltevio.Interop.Template.TableLayout*)proxy));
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
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					Module1.bfbs(((Jaltevio.Interop.Template.TableLayout*)proxy));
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
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					// PropertyChanged uses bfbr and bfbq, with the same TableLayout cast.
					Module1.bfbr(((Jaltevio.Interop.Template.TableLayout*)proxy));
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
					Jaltevio.Interop.NativeInteropRecord18* proxy = this.m_proxy.Proxy();
					Module1.bfbq(((Jaltevio.Interop.Template.TableLayout*)proxy));
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>Provides the implementation for event raising.</summary>
		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			// Raises PropertyChanged by passing sender and e to the list's Invoke. There is no
			// subscriber check here beyond what the list itself does.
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
		internal unsafe Jaltevio.Interop.NativeInteropRecord18* GetProxy()
		{
			Jaltevio.Interop.NativeInteropRecord18* value;
			// This is the accessor the Sizeable subclass uses. It pairs reading the pointer from
			// m_proxy with a keep-alive of this object.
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
				// If m_proxy is null, this builds a new ParallelepipedShapeProxy, so Dispose and
				// other callers that go through ProxyHandle always get an object.
				if ((this.m_proxy == null))
					this.m_proxy = new Jaltevio.Interop.Template.ParallelepipedShapeProxy();
				return this.m_proxy;
			}
		}

		/// <summary>
		/// Both resize callbacks hand their pointer straight to Module1.bovy and then keep this
		/// object alive. Neither raises the managed Resizing or Resized events.
		/// </summary>
		internal virtual unsafe void OnResizing(Jaltevio_.System.Template.NativeHandle63* e)
		{
			Module1.bovy(e);
			GC.KeepAlive(this);
		}

		internal virtual unsafe void OnResized(Jaltevio_.System.Template.NativeHandle63* e)
		{
			Module1.bovy(e);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Invalidation forwards its pointer to Module1.bqck.
		/// </summary>
		internal virtual unsafe void OnInvalidated(Jaltevio.System.Template.NativeResourceEleven* e)
		{
			Module1.bqck(e);
			GC.KeepAlive(this);
		}
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// With disposing false nothing happens, so a call that is not disposing leaves the
			// handle as it is.
			if (disposing)
			{
				// Going through ProxyHandle rather than m_proxy means a null field is replaced
				// before Handle is cleared.
				this.ProxyHandle.Handle = default;
				GC.KeepAlive(this);
			}
		}
		public void Dispose()
		{
			// When the runtime type is ParallelepipedF, virtual dispatch sends Dispose(true) to
			// its override. SuppressFinalize then asks the runtime not to call a finalizer for
			// this object.
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	} // class ParallelepipedShapeBase

	/// <summary>Parallelepiped with edges parallel to the coordinate axes. The sides have floating-point coordinates.</summary>
	public abstract class SizeableParallelepipedShapeBase : Jaltevio.Geometry.ThreeD.ParallelepipedShapeBase,
		Jaltevio.Geometry.ThreeD.ISizeableND
	{
		// Data:
		private Jaltevio.System.WeakMulticastDelegate m_Resizing;
		/// <summary>
		/// The resize lists belong to this level only, so the base class cannot reach them.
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
				// Unlike the base class accessors, these fetch the pointer through GetProxy().
				// bfbl runs only when the Resizing list was false before Add.
				if ((m_Resizing_hasValue == false))
					Module1.bfbl(this.GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_Resizing_hasValue;
				m_Resizing_hasValue = (bool)this.GetResizing();
				this.GetResizing().Remove(value);
				// bfbk is the paired call. It is made only when this Remove changes the list from
				// true to false.
				if ((m_Resizing_hasValue && ((bool)this.GetResizing() == false)))
					Module1.bfbk(this.GetProxy());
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
				// Resized pairs bfbj on add with bfbi on remove, under the same rule.
				if ((m_Resized_hasValue == false))
					Module1.bfbj(this.GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool m_Resized_hasValue;
				m_Resized_hasValue = (bool)this.GetResized();
				this.GetResized().Remove(value);
				if ((m_Resized_hasValue && ((bool)this.GetResized() == false)))
					Module1.bfbi(this.GetProxy());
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

		/// <summary>One end corner of the parallelepiped.</summary>
		public virtual float X1
		{
			// X1, Y1, Z1 and X2, Y2, Z2 are plain auto-properties. Assigning them neither calls
			// into Module1 nor raises Resizing or Resized, and nothing here keeps X1 below X2.
			get;
			set;
		}

		/// <summary>One end corner of the parallelepiped.</summary>
		public virtual float Y1
		{
			get;
			set;
		}

		/// <summary>One end corner of the parallelepiped.</summary>
		public virtual float Z1
		{
			get;
			set;
		}

		/// <summary>Another end corner of the parallelepiped.</summary>
		public virtual float X2
		{
			get;
			set;
		}

		/// <summary>Another end corner of the parallelepiped.</summary>
		public virtual float Y2
		{
			get;
			set;
		}

		/// <summary>Another end corner of the parallelepiped.</summary>
		public virtual float Z2
		{
			get;
			set;
		}
	} // class SizeableParallelepipedShapeBase

	/// <summary>
	/// Concrete parallelepiped class. It changes only disposal, releasing the proxy before the base
	/// Dispose runs.
	/// </summary>
	public class ParallelepipedF : Jaltevio.Geometry.ThreeD.SizeableParallelepipedShapeBase,
		Jaltevio.Geometry.ThreeD.IParallelepipedF
	{
		// Destructor:
		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The try/finally guarantees that base.Dispose(true) runs even if ReleaseProxy
				// throws, and the exception still propagates after the finally.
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
			// Sets the handle to default through ProxyHandle. base.Dispose(true) then performs the
			// same assignment afterwards.
			this.ProxyHandle.Handle = default;
			GC.KeepAlive(this);
		}
	} // class ParallelepipedF

	/// <summary>Dynamically handles casting of native objects to abstract types.</summary>
	internal class IParallelepipedFRegistration : Jaltevio.Interop.IConversionRegistration
	{
	} // class IParallelepipedFRegistration
} // namespace Jaltevio.Geometry.ThreeD
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Proxy handle type for this shape. It adds nothing to SafeProxyHandle beyond an empty
	/// constructor.
	/// </summary>
	internal class ParallelepipedShapeProxy : SafeProxyHandle
	{
		public ParallelepipedShapeProxy() { }
	}
} // namespace Jaltevio.Interop.Template
