/*
 * Wraps an unmanaged object in a managed class with three events whose subscription state is
 * passed on to native code. The constructor allocates a 160-byte native block, lets Module1.blee
 * build a proxy in it from this instance and the unmanaged pointer, and stores the result in a
 * lazily created CameraProxy. Each event keeps its own lazily created WeakMulticastDelegate. A
 * pair of Module1 calls runs when that list's Boolean value changes: one when it turns true on
 * add, the other when it turns false on remove. The raise_ methods hand sender and arguments to
 * the matching list, and Dispose assigns null to the handle.
 */
#pragma warning disable 1591

namespace Jaltevio.Images.Capture
{
	// Type
	// Jaltevio.Images.Capture.Camera
	public unsafe partial class Camera : ICamera, global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.System.IPropertyChangeEvents, global::System.IDisposable
	{
		/// <summary>
		/// The ProxyHandle getter creates this, and the constructor writes through ProxyHandle, so
		/// after construction it is non-null. The event accessors and GetProxy depend on that
		/// because they read this field directly.
		/// </summary>
		private global::Jaltevio.Interop.Template.CameraProxy m_proxy;
		private global::Jaltevio.System.WeakMulticastDelegate GetImagesAvailable()
		{
			if (m_ImagesAvailable == null)
			{
				m_ImagesAvailable = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ImagesAvailable;
		}

		private global::Jaltevio.System.WeakMulticastDelegate m_ImagesAvailable = default;

		public virtual event global::Jaltevio.Images.ImagesAvailableEventHandler ImagesAvailable
		{
			add
			{
				// The list's implicit Boolean value is taken before Add, so blec runs only if it
				// read false beforehand. If an empty list reads false, then of three subscribers
				// only the first triggers blec.
				global::System.Boolean hadHandlers = GetImagesAvailable();
				GetImagesAvailable().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.NativeInteropRecord01* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blec(native);
				}
				// Keeps this instance reachable until the native call has returned, so it cannot
				// be collected while native code works with its pointer.
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				// Because subscribed is always true, the test means the list read true before
				// Remove and reads false after it. If the list still reads true after Remove, no
				// native call is made.
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetImagesAvailable();
				GetImagesAvailable().Remove(value);
				if ((hadHandlers == subscribed) && (!GetImagesAvailable()))
				{
					global::Jaltevio.Interop.NativeInteropRecord01* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// Paired with blec in add, on the same native pointer.
					global::Module1.bleb(native);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// SpecialName marks this as the event's raise accessor. It puts sender and e into a
		/// two-element array in that order, and creates an empty list if nothing ever subscribed.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ImagesAvailable(global::System.Object sender, global::Jaltevio.Images.IImagesAvailableEventArgs e)
		{
			global::System.Object[] args = new global::System.Object[] { sender, e };
			GetImagesAvailable().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}

		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging = default;

		public virtual event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				global::System.Boolean hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.NativeInteropRecord01* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// The record pointer is reinterpreted as a HandleChunk pointer for blel, blek,
					// blej and blei; only the pointer type changes, not the address.
					global::Module1.blel((global::Jaltevio.Interop.Template.HandleChunk*)native);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if ((hadHandlers == subscribed) && (!GetPropertyChanging()))
				{
					global::Jaltevio.Interop.NativeInteropRecord01* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blek((global::Jaltevio.Interop.Template.HandleChunk*)native);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging(global::System.Object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
		{
			global::System.Object[] args = new global::System.Object[] { sender, e };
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

		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged = default;

		public virtual event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				global::System.Boolean hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.NativeInteropRecord01* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blej((global::Jaltevio.Interop.Template.HandleChunk*)native);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if ((hadHandlers == subscribed) && (!GetPropertyChanged()))
				{
					global::Jaltevio.Interop.NativeInteropRecord01* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blei((global::Jaltevio.Interop.Template.HandleChunk*)native);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged(global::System.Object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
		{
			global::System.Object[] args = new global::System.Object[] { sender, e };
			GetPropertyChanged().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Hands the typed native pointer to internal callers. KeepAlive covers only this read, so
		/// a caller that uses the pointer later must keep the Camera reachable itself.
		/// </summary>
		internal global::Jaltevio.Interop.NativeInteropRecord01* GetProxy()
		{
			global::Jaltevio.Interop.NativeInteropRecord01* ret = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return ret;
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new global::Jaltevio.Interop.Template.CameraProxy();
				}
				return m_proxy;
			}
		}

		private void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		internal Camera(global::Jaltevio_.System.Template.Block8Part33* unmanagedObject)
		{
			// Fixed 160-byte allocation; the same size goes to delete in the finally block, so the
			// two numbers must change together.
			global::Jaltevio.Interop.NativeInteropRecord01* native = (global::Jaltevio.Interop.NativeInteropRecord01*)global::Module1.@new(160U);
			global::System.Boolean constructed = false;
			global::Jaltevio.Interop.NativeInteropRecord01* proxy;
			try
			{
				if (native != null)
				{
					// constructed turns true only after blee returns, so if blee throws, the
					// finally block frees the block before the exception leaves the constructor.
					proxy = global::Module1.blee(native, this, unmanagedObject, 1);
					constructed = true;
				}
				else
				{
					proxy = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					global::Module1.delete(native, 160U);
				}
			}
			// Stores the pointer returned by blee, not the raw allocation, through the shared
			// IProxy pointer type. This first read of ProxyHandle also creates m_proxy.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Only the disposing path touches the handle; with false nothing runs. U1 marshals the
		/// flag as a single byte.
		/// </summary>
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] global::System.Boolean disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Clears the handle and suppresses finalization; a second call just assigns null again.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			global::System.GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
}

#pragma warning restore 1591
