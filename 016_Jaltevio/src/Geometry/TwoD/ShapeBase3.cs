/*
 * Holds the managed side of a shape whose data lives in a native object, reached through a proxy
 * handle that is created on first use. Subclasses supply the geometry and property members. This
 * class supplies the tag, cloning, bitmap conversion, disposal and five events. Each event keeps
 * its handlers in a WeakMulticastDelegate created on first use. Its add and remove accessors make
 * a native call, with the pointer from GetProxy, only when the list converted to bool was false
 * before an add, or goes from true to false on a remove. Move throws unless a subclass overrides
 * it.
 */
using System;
using System.Collections.Generic;

namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Base class of shapes backed by a native object.
	/// </summary>
	public abstract unsafe class ShapeBase3 : global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, IEditableShape, IRunsProvider, global::Jaltevio.ObjectSets.IAttributeValue, global::System.ICloneable, global::System.IDisposable
	{
		/// <summary>
		/// Moves the shape by the offset; moving the coordinates the engine holds is the engine's
		/// work, which is not here: the shapes whose coordinates are held here override it.
		/// </summary>
		public virtual void Move(global::Jaltevio.Drawing.SizeD offset)
		{
			throw new global::Jaltevio.System.Exception(global::Jaltevio.Library.LocalizedString("The engine's move of this shape is not available"));
		}

		/// <summary>
		/// Created lazily by ProxyHandle and then read directly by GetProxy; a MemberwiseClone
		/// shares this same handle object with the copy.
		/// </summary>
		internal global::Jaltevio.Interop.Template.MultiPolygonFProxyHandle m_proxy;
		/// <summary>
		/// Handler lists for the five events stay null until their Get accessor first runs, which
		/// also happens when an event with no subscribers is raised.
		/// </summary>
		private global::Jaltevio.System.WeakMulticastDelegate m_Moving;
		private global::Jaltevio.System.WeakMulticastDelegate m_Moved;
		/// <summary>
		/// Caller-owned value, stored and returned unchanged; nothing in this class reads it.
		/// </summary>
		private object m_tag;
		private global::Jaltevio.System.WeakMulticastDelegate m_Invalidated;
		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

		/// <summary>
		/// Creates no native object; the handle comes into being on the first read of ProxyHandle.
		/// </summary>
		public ShapeBase3()
		{
		}

		public abstract AxisEnum Axes
		{
			get;
		}

		public abstract IBoxD BoundingBoxND
		{
			get;
		}

		public abstract IShapeSet ShapeSet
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

		public virtual event MoveEventHandler Moving
		{
			add
			{
				// The list's bool conversion is read before Add, so the native call below is made
				// only when it was false beforehand; a second subscriber finds it true and skips
				// the call.
				bool hadHandlers = GetMoving();
				GetMoving().Add(value);
				if (!hadHandlers)
				{
					global::Module1.befa(GetProxy());
				}
				// KeepAlive holds this object reachable until the native call has returned, so it
				// cannot be collected while that call uses its proxy.
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				// On removal the native call runs only when the list was true before and is false
				// after, which undoes the call made on the first add; removing a handler from a
				// list that is already false makes no call.
				bool hadHandlers = GetMoving();
				GetMoving().Remove(value);
				if (hadHandlers && !GetMoving())
				{
					global::Module1.beez(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Raises the Moving event.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Moving(object sender, IMoveEventArgs e)
		{
			// Handlers get sender and e packed into an object array in that order; raising an
			// event nobody subscribed to creates its empty list first.
			GetMoving().Invoke(new object[] { sender, e });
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

		public virtual event MoveEventHandler Moved
		{
			add
			{
				// Same rule as Moving, with this event's own pair of native calls for the first
				// add and the last removal.
				bool hadHandlers = GetMoved();
				GetMoved().Add(value);
				if (!hadHandlers)
				{
					global::Module1.beey(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetMoved();
				GetMoved().Remove(value);
				if (hadHandlers && !GetMoved())
				{
					global::Module1.beex(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Raises the Moved event.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Moved(object sender, IMoveEventArgs e)
		{
			GetMoved().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		public abstract global::Jaltevio.Drawing.RectangleD BoundingBox
		{
			get;
		}

		public abstract global::Jaltevio.Drawing.RectangleD DataBounds
		{
			get;
		}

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

		private global::Jaltevio.System.WeakMulticastDelegate GetInvalidated()
		{
			if (m_Invalidated == null)
			{
				m_Invalidated = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Invalidated;
		}

		public virtual event global::Jaltevio.Windows.InvalidateEventHandler Invalidated
		{
			add
			{
				// Same first-add and last-removal rule, with the native pair for Invalidated.
				bool hadHandlers = GetInvalidated();
				GetInvalidated().Add(value);
				if (!hadHandlers)
				{
					global::Module1.bees(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetInvalidated();
				GetInvalidated().Remove(value);
				if (hadHandlers && !GetInvalidated())
				{
					global::Module1.beer(GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Invalidated(object sender, global::Jaltevio.Windows.IInvalidateEventArgs e)
		{
			GetInvalidated().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		public abstract global::Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection
		{
			get;
			set;
		}

		public abstract global::Jaltevio.Drawing.IStandardProperties StandardProperties
		{
			get;
		}

		public abstract EditingModeEnum EditingMode
		{
			get;
			set;
		}

		public abstract byte[] Runs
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

		public virtual event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					// These two property events hand their native calls the proxy pointer cast to
					// IndexDescriptor*, unlike the three events above.
					global::Module1.befe((global::Jaltevio.Interop.Template.IndexDescriptor*)GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !GetPropertyChanging())
				{
					global::Module1.befd((global::Jaltevio.Interop.Template.IndexDescriptor*)GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[] { sender, e });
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

		public virtual event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					global::Module1.befc((global::Jaltevio.Interop.Template.IndexDescriptor*)GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !GetPropertyChanged())
				{
					global::Module1.befb((global::Jaltevio.Interop.Template.IndexDescriptor*)GetProxy());
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged(object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] { sender, e });
			global::System.GC.KeepAlive(this);
		}

		public abstract global::Jaltevio.ObjectSets.IAttribute Attribute
		{
			get;
		}

		public abstract global::Jaltevio.ObjectSets.Key Key
		{
			get;
		}

		/// <summary>
		/// A copy of this peer with the same values, over the same native object.
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone copies field references, so the copy shares m_proxy, m_tag and any
			// handler list already created. A handler added through one therefore reaches the
			// other, and Dispose on either clears the handle both use. Lists still null at clone
			// time are created separately later.
			return MemberwiseClone();
		}
		/// <summary>
		/// The engine's bitmap form of the shape: its inside too when fill is true, else its outline.
		/// </summary>
		public virtual unsafe IBitmapShapeND BitmapShape(bool fill)
		{
			// The native result is cast, so a result that is not an IBitmapShapeND throws
			// InvalidCastException.
			return (IBitmapShapeND)Module1.ShapeToBitmapShape(GetProxy(), fill);
		}
		/// <summary>
		/// Reading ProxyHandle first is what creates the handle, so this reads it before
		/// using m_proxy.
		/// </summary>
		internal global::Jaltevio.Interop.NativeInteropRecord27* GetProxy()
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			// Without the ProxyHandle read above, a first call would find m_proxy null and throw
			// NullReferenceException.
			global::Jaltevio.Interop.NativeInteropRecord27* proxy = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return proxy;
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.Browsable(false)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// The first read creates the handle object; later reads return that same one.
				if (m_proxy == null)
				{
					m_proxy = new global::Jaltevio.Interop.Template.MultiPolygonFProxyHandle();
				}
				return m_proxy;
			}
		}

		internal virtual void OnResizing(global::Jaltevio_.System.Template.NativeHandle63* e)
		{
			// OnResizing and OnResized both forward the same event pointer to the same native
			// call.
			global::Module1.bovy(e);
			global::System.GC.KeepAlive(this);
		}

		internal virtual void OnResized(global::Jaltevio_.System.Template.NativeHandle63* e)
		{
			global::Module1.bovy(e);
			global::System.GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only the disposing path clears the handle; a call with false leaves it untouched.
			if (disposing)
			{
				// Setting Handle goes through ProxyHandle, so disposing a shape whose handle was
				// never read first creates one just to clear it.
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// SuppressFinalize keeps the runtime from finalizing this object once it has been
			// disposed explicitly.
			global::System.GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
}
