/*
 * Wraps an unmanaged object behind a managed class with four events, and passes their subscription
 * state to native code. Construction allocates 160 native bytes, has Module1.blgg build the proxy
 * there from this instance and the unmanaged pointer, and stores the result in a lazily created
 * VideoCameraProxy. ImageAvailable and BeforeImageAvailable share a handler type but keep separate
 * lists and separate native call pairs. PropertyChanging and PropertyChanged are kept apart in the
 * same way. A native call runs when a list's Boolean value changes on add or remove, and each
 * raise_ method invokes only its own list.
 */
#pragma warning disable 1591

namespace Jaltevio.Images.Capture
{
	// Type
	// Jaltevio.Images.Capture.VideoCamera
	public unsafe partial class VideoCamera : IVideoCamera, global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.System.IPropertyChangeEvents, global::System.IDisposable
	{
		/// <summary>
		/// Null until ProxyHandle is first read. The constructor reads it, so the accessors that
		/// use this field directly find it set.
		/// </summary>
		private global::Jaltevio.Interop.Template.VideoCameraProxy m_proxy;
		private global::Jaltevio.System.WeakMulticastDelegate GetImageAvailable()
		{
			if (m_ImageAvailable == null)
			{
				m_ImageAvailable = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_ImageAvailable;
		}

		private global::Jaltevio.System.WeakMulticastDelegate m_ImageAvailable = default;

		public virtual event global::Jaltevio.Images.ImageAvailableEventHandler ImageAvailable
		{
			add
			{
				// Taken before Add: blgd runs only if the list read false beforehand. Later
				// subscribers make no native call while the list stays true.
				global::System.Boolean hadHandlers = GetImageAvailable();
				GetImageAvailable().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blgd(native);
				}
				// Keeps this instance reachable until blgd has returned, since native code
				// receives only the raw pointer.
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				// With subscribed fixed at true, the condition means true before Remove and false
				// after. If the list still reads true once this handler is removed, blgc is
				// skipped.
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetImageAvailable();
				GetImageAvailable().Remove(value);
				if ((hadHandlers == subscribed) && (!GetImageAvailable()))
				{
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blgc(native);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ImageAvailable(global::System.Object sender, global::Jaltevio.Images.IImageAvailableEventArgs e)
		{
			global::System.Object[] args = new global::System.Object[] { sender, e };
			// Invokes the ImageAvailable list only; BeforeImageAvailable subscribers are not
			// called from here even though they share the handler type.
			GetImageAvailable().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetBeforeImageAvailable()
		{
			if (m_BeforeImageAvailable == null)
			{
				m_BeforeImageAvailable = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_BeforeImageAvailable;
		}

		private global::Jaltevio.System.WeakMulticastDelegate m_BeforeImageAvailable = default;

		public virtual event global::Jaltevio.Images.ImageAvailableEventHandler BeforeImageAvailable
		{
			add
			{
				// Independent of ImageAvailable, because this list has its own transition test.
				// blgb can therefore run whether or not blgd already has.
				global::System.Boolean hadHandlers = GetBeforeImageAvailable();
				GetBeforeImageAvailable().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blgb(native);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetBeforeImageAvailable();
				GetBeforeImageAvailable().Remove(value);
				if ((hadHandlers == subscribed) && (!GetBeforeImageAvailable()))
				{
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// blga is the remove-side partner of blgb and runs when this list's value
					// drops to false.
					global::Module1.blga(native);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_BeforeImageAvailable(global::System.Object sender, global::Jaltevio.Images.IImageAvailableEventArgs e)
		{
			global::System.Object[] args = new global::System.Object[] { sender, e };
			GetBeforeImageAvailable().Invoke(args);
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
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// The record pointer is reinterpreted as a HandleLayout pointer for both
					// property-event pairs; the address is unchanged.
					global::Module1.blgn((global::Jaltevio.Interop.Template.HandleLayout*)native);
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
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blgm((global::Jaltevio.Interop.Template.HandleLayout*)native);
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
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// blgl and blgk below mark when the PropertyChanged list turns true and false
					// again, as blgn and blgm do for PropertyChanging.
					global::Module1.blgl((global::Jaltevio.Interop.Template.HandleLayout*)native);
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
					global::Jaltevio.Interop.NativeInteropRecord35* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blgk((global::Jaltevio.Interop.Template.HandleLayout*)native);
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
		/// Returns the pointer typed as NativeInteropRecord35. KeepAlive covers only this read, so
		/// callers must keep the VideoCamera reachable while they use it.
		/// </summary>
		internal global::Jaltevio.Interop.NativeInteropRecord35* GetProxy()
		{
			global::Jaltevio.Interop.NativeInteropRecord35* ret = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return ret;
		}

		/// <summary>
		/// The getter creates VideoCameraProxy lazily. ReleaseProxy, Dispose and the constructor
		/// can therefore all assign Handle without checking for null first.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new global::Jaltevio.Interop.Template.VideoCameraProxy();
				}
				return m_proxy;
			}
		}

		private void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		internal VideoCamera(global::Jaltevio_.System.Template.Block8Part37* unmanagedObject)
		{
			// The 160 here and the one in delete below describe the same block and must stay
			// equal.
			global::Jaltevio.Interop.NativeInteropRecord35* native = (global::Jaltevio.Interop.NativeInteropRecord35*)global::Module1.@new(160U);
			global::System.Boolean constructed = false;
			global::Jaltevio.Interop.NativeInteropRecord35* proxy;
			try
			{
				if (native != null)
				{
					// blgg receives the new block, this instance and the unmanaged pointer.
					// constructed flips only after blgg returns, so if blgg throws, the finally
					// block frees the block.
					proxy = global::Module1.blgg(native, this, unmanagedObject, 1);
					constructed = true;
				}
				else
				{
					// A null allocation skips blgg; proxy stays null and the handle is later set
					// to null instead of an exception being raised.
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
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Clears the handle only when disposing is true; with false nothing runs. U1 marshals the
		/// Boolean as one byte.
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
		/// Runs the disposing path, then stops finalization for this instance; repeating it only
		/// assigns null again.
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
