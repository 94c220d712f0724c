/*
 * Builds 3D line shapes on a native object reached through a LineProxyHandle. It follows the same
 * pattern as the shape classes, but with its own native routines and NativeInteropRecord17
 * pointers. Each event keeps weakly held handlers in a list created on first use. A Module1
 * routine is called when subscribing flips the list's bool conversion from false to true, and
 * another when unsubscribing flips it back. SizeableLineShape3D adds resize events and six float
 * coordinates. LineF clears the handle before the base Dispose. ILineFRegistration declares an
 * empty IConversionRegistration implementation.
 */
using Jaltevio.Geometry.ThreeD;
using Jaltevio.Geometry.TwoD;
using Jaltevio_.System.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Interop = Jaltevio.Interop;

namespace Jaltevio.Geometry.ThreeD
{
	/// <summary>
	/// Line counterpart of the proxy shape base: the same event and disposal behaviour, but native
	/// calls receive NativeInteropRecord17 pointers from a LineProxyHandle.
	/// </summary>
	public abstract class ProxyLineShape3D : Shape, Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IBitmapShapeConvertible, Jaltevio.ObjectSets.IAttributeValue, IDisposable
	{
		/// <summary>
		/// Set when the object is constructed; the field is internal, so other code in the assembly
		/// can replace or null it, which the ProxyHandle getter then repairs.
		/// </summary>
		internal Interop.Template.LineProxyHandle m_proxy = new Interop.Template.LineProxyHandle();

		/// <summary>
		/// Each of these four lists is created by its Get method on first touch, either a
		/// subscription or a raise.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_Moving;

		private Jaltevio.System.WeakMulticastDelegate m_Moved;

		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;

		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

		/// <summary>
		/// With no initializer and no setter, these return default values unless a subclass
		/// overrides them.
		/// </summary>
		public virtual AxisEnum Axes { get; }

		public virtual IBoxD BoundingBoxND { get; }

		public virtual IShapeSet ShapeSet { get; }

		private Jaltevio.System.WeakMulticastDelegate GetMoving()
		{
			if (m_Moving == null)
			{
				m_Moving = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Moving;
		}

		public virtual unsafe event MoveEventHandler Moving
		{
			add
			{
				bool hadHandlers;

				// The bool comes from converting the lazily created list before Add, so it
				// reflects the list as it was before this subscriber joined.
				hadHandlers = GetMoving();
				GetMoving().Add(value);
				// Only a false-before-add state reaches bnzt; later subscribers share the native
				// registration already made.
				if (!hadHandlers)
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bnzt(r);
				}
				// KeepAlive after the native call keeps this object, and so its handle, from being
				// collected while r is still in use.
				GC.KeepAlive(this);
			}
			remove
			{
				const bool B = true;
				bool hadHandlers;

				hadHandlers = GetMoving();
				GetMoving().Remove(value);
				// hadHandlers == B is the same as hadHandlers. bnzs runs only if the list
				// converted to true before Remove and converts to false after; removing from an
				// already false list calls nothing.
				if (hadHandlers == B && !GetMoving())
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bnzs(r);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Moving(object sender, IMoveEventArgs e)
		{
			// The array order (sender, then e) is what the list's Invoke receives.
			GetMoving().Invoke(new object[2] {
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetMoved()
		{
			if (m_Moved == null)
			{
				m_Moved = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Moved;
		}

		public virtual unsafe event MoveEventHandler Moved
		{
			add
			{
				bool hadHandlers;

				hadHandlers = GetMoved();
				GetMoved().Add(value);
				if (!hadHandlers)
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bnzr(r);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				const bool B = true;
				bool hadHandlers;

				hadHandlers = GetMoved();
				GetMoved().Remove(value);
				if (hadHandlers == B && !GetMoved())
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bnzq(r);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Moved(object sender, IMoveEventArgs e)
		{
			GetMoved().Invoke(new object[2] {
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		public virtual IBoxD BoundingBox { get; }

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}

		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool hadHandlers;

				hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					// The pointer is retyped as TableEntry* only to match bnzx's parameter; the
					// address itself is unchanged.
					Module1.bnzx((Interop.Template.TableEntry*)r);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				const bool B = true;
				bool hadHandlers;

				hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers == B && !GetPropertyChanging())
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bnzw((Interop.Template.TableEntry*)r);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[2] {
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
			{
				m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}

		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadHandlers;

				hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bnzv((Interop.Template.TableEntry*)r);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				const bool B = true;
				bool hadHandlers;

				hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers == B && !GetPropertyChanged())
				{
					Interop.NativeInteropRecord17* r;

					r = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bnzu((Interop.Template.TableEntry*)r);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[2] {
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		public virtual Jaltevio.ObjectSets.IAttribute Attribute { get; }

		public virtual Jaltevio.ObjectSets.Key Key { get; }

		/// <summary>
		/// Returns the raw NativeInteropRecord17 pointer that SizeableLineShape3D passes to its
		/// native resize routines.
		/// </summary>
		internal unsafe Interop.NativeInteropRecord17* GetProxy()
		{
			var r = m_proxy.Proxy();
			GC.KeepAlive(this);
			return r;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Guarantees ProxyHandle is never null, even after m_proxy was set to null
				// elsewhere in the assembly.
				if (m_proxy == null)
				{
					m_proxy = new Interop.Template.LineProxyHandle();
				}
				return m_proxy;
			}
		}

		private unsafe void ReleaseProxyHandle()
		{
			// Clearing through ProxyHandle rather than m_proxy avoids a null dereference if the
			// field was emptied.
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		internal virtual unsafe void OnResizing(NativeHandle63* e)
		{
			// Both resize callbacks hand their native argument to bovy; OnInvalidated uses bqck
			// instead.
			Module1.bovy(e);
			GC.KeepAlive(this);
		}

		internal virtual unsafe void OnResized(NativeHandle63* e)
		{
			Module1.bovy(e);
			GC.KeepAlive(this);
		}

		internal virtual unsafe void OnInvalidated(Jaltevio.System.Template.NativeResourceEleven* e)
		{
			Module1.bqck(e);
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Handle clearing happens only for explicit disposal, not on the finalizer path.
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Called after cleanup so the runtime skips any finalizer for an object already
			// disposed.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	/// <summary>
	/// Adds Resizing and Resized to line shapes, with native hookup by bnzp/bnzo and bnzn/bnzm on
	/// the same first-add and last-remove rule.
	/// </summary>
	public abstract class SizeableLineShape3D : ProxyLineShape3D, Geometry.ThreeD.ISizeableND
	{
		private Jaltevio.System.WeakMulticastDelegate m_Resizing;

		private Jaltevio.System.WeakMulticastDelegate m_Resized;

		private Jaltevio.System.WeakMulticastDelegate GetResizing()
		{
			if (m_Resizing == null)
			{
				m_Resizing = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resizing;
		}

		public virtual unsafe event ResizeEventHandler Resizing
		{
			add
			{
				bool hadHandlers;

				hadHandlers = GetResizing();
				GetResizing().Add(value);
				if (!hadHandlers)
				{
					// GetProxy bundles the pointer read with a KeepAlive, so no local pointer
					// variable is needed here.
					Module1.bnzp(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				const bool B = true;
				bool hadHandlers;

				hadHandlers = GetResizing();
				GetResizing().Remove(value);
				// Example: if the Resizing list converts to true before Remove and false after,
				// bnzo runs; if it is still true, no native call is made.
				if (hadHandlers == B && !GetResizing())
				{
					Module1.bnzo(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Resizing(object sender, IResizeEventArgs e)
		{
			// Calling GetResizing here creates the list if no one has subscribed yet; Invoke then
			// receives sender and e in that order.
			GetResizing().Invoke(new object[2] {
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetResized()
		{
			if (m_Resized == null)
			{
				m_Resized = new Jaltevio.System.WeakMulticastDelegate();
			}
			return m_Resized;
		}

		public virtual unsafe event ResizeEventHandler Resized
		{
			add
			{
				bool hadHandlers;

				hadHandlers = GetResized();
				GetResized().Add(value);
				if (!hadHandlers)
				{
					Module1.bnzn(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				const bool B = true;
				bool hadHandlers;

				hadHandlers = GetResized();
				GetResized().Remove(value);
				if (hadHandlers == B && !GetResized())
				{
					Module1.bnzm(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_Resized(object sender, IResizeEventArgs e)
		{
			GetResized().Invoke(new object[2] {
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Plain float auto-properties; assignments are stored locally and never reach the native
		/// object or fire Resizing or Resized.
		/// </summary>
		public virtual float X1 { get; set; }

		public virtual float Y1 { get; set; }

		public virtual float Z1 { get; set; }

		public virtual float X2 { get; set; }

		public virtual float Y2 { get; set; }

		public virtual float Z2 { get; set; }
	}

	public class LineF : SizeableLineShape3D, Geometry.ThreeD.ILineF
	{
		/// <summary>
		/// Hides the private base helper of the same name; Dispose in this class calls this one.
		/// </summary>
		private unsafe void ReleaseProxyHandle()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Clears the handle here, and base.Dispose(true) clears it a second time.
					ReleaseProxyHandle();
				}
				finally
				{
					// The finally block makes the base cleanup run even when ReleaseProxyHandle
					// throws.
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path nothing is released, because the base method acts only
				// when disposing is true.
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// Declares no members of its own; it only marks this type as an IConversionRegistration.
	/// </summary>
	internal class ILineFRegistration : Interop.IConversionRegistration
	{
	}
}
