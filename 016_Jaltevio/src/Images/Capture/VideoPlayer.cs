/*
 * Exposes an unmanaged object through a managed class with four events whose subscription state
 * goes to native code. It uses the same pattern as VideoCamera but its own Module1 entry points.
 * The constructor reserves 160 native bytes, lets Module1.blff place the proxy there using this
 * instance and the unmanaged pointer, and stores the result in a lazily created VideoPlayerProxy.
 * Every event owns a separate, lazily built list; its native call pair fires when the list's
 * Boolean value turns true on add and false again on remove. The two property events reach native
 * code through a HandleDescriptor view of the same pointer.
 */
#pragma warning disable 1591

namespace Jaltevio.Images.Capture
{
	// Type
	// Jaltevio.Images.Capture.VideoPlayer
	public unsafe partial class VideoPlayer : IVideoPlayer, global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.System.IPropertyChangeEvents, global::System.IDisposable
	{
		/// <summary>
		/// Set through the ProxyHandle getter during construction; the event accessors and GetProxy
		/// read it directly and assume it exists.
		/// </summary>
		private global::Jaltevio.Interop.Template.VideoPlayerProxy m_proxy;
		/// <summary>
		/// Callers never see null: the list is made the first time ImageAvailable is added to,
		/// removed from or raised.
		/// </summary>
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
				// hadHandlers holds the list's Boolean value from before Add, so blfc runs only
				// for the subscription that changes it from false. For example, if an empty list
				// reads false, then of two subscribers added in a row only the first reaches
				// native code.
				global::System.Boolean hadHandlers = GetImageAvailable();
				GetImageAvailable().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blfc(native);
				}
				// Keeps the VideoPlayer reachable until blfc has returned.
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetImageAvailable();
				GetImageAvailable().Remove(value);
				// Because subscribed is always true, this tests for true before Remove and false
				// after it. blfb therefore runs once for each such change.
				if ((hadHandlers == subscribed) && (!GetImageAvailable()))
				{
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blfb(native);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ImageAvailable(global::System.Object sender, global::Jaltevio.Images.IImageAvailableEventArgs e)
		{
			global::System.Object[] args = new global::System.Object[] { sender, e };
			// Raising with no subscribers still allocates the argument array and, on first use, an
			// empty list.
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
				global::System.Boolean hadHandlers = GetBeforeImageAvailable();
				// Uses a list separate from ImageAvailable's, so blfa depends only on
				// BeforeImageAvailable subscribers.
				GetBeforeImageAvailable().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blfa(native);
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
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// blez is the remove-side call paired with blfa.
					global::Module1.blez(native);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_BeforeImageAvailable(global::System.Object sender, global::Jaltevio.Images.IImageAvailableEventArgs e)
		{
			global::System.Object[] args = new global::System.Object[] { sender, e };
			// Fires only the BeforeImageAvailable handlers.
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
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// The property-event calls take the record pointer reinterpreted as a
					// HandleDescriptor pointer; the address passed is the same.
					global::Module1.blfm((global::Jaltevio.Interop.Template.HandleDescriptor*)native);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// blfl runs once the PropertyChanging list goes from true to false.
				if ((hadHandlers == subscribed) && (!GetPropertyChanging()))
				{
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blfl((global::Jaltevio.Interop.Template.HandleDescriptor*)native);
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
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// blfk here and blfj below are the PropertyChanged pair, independent of the
					// PropertyChanging pair.
					global::Module1.blfk((global::Jaltevio.Interop.Template.HandleDescriptor*)native);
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
					global::Jaltevio.Interop.NativeInteropRecord36* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.blfj((global::Jaltevio.Interop.Template.HandleDescriptor*)native);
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

		internal global::Jaltevio.Interop.NativeInteropRecord36* GetProxy()
		{
			// Typed as NativeInteropRecord36. KeepAlive covers only this read, so a caller holding
			// the pointer must keep the VideoPlayer alive.
			global::Jaltevio.Interop.NativeInteropRecord36* ret = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return ret;
		}

		/// <summary>
		/// Hidden from designers and debuggers. Creates VideoPlayerProxy on first access, so every
		/// Handle assignment in this class has a target.
		/// </summary>
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new global::Jaltevio.Interop.Template.VideoPlayerProxy();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Same effect as Dispose(true): the handle's Handle becomes null.
		/// </summary>
		private void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		internal VideoPlayer(global::Jaltevio_.System.Template.Block8Part39* unmanagedObject)
		{
			// 160 bytes, matched by the size passed to delete in finally.
			global::Jaltevio.Interop.NativeInteropRecord36* native = (global::Jaltevio.Interop.NativeInteropRecord36*)global::Module1.@new(160U);
			global::System.Boolean constructed = false;
			global::Jaltevio.Interop.NativeInteropRecord36* proxy;
			try
			{
				if (native != null)
				{
					// constructed is set only after blff returns. If blff throws, the finally
					// block releases the block so it does not outlive the failed construction.
					proxy = global::Module1.blff(native, this, unmanagedObject, 1);
					constructed = true;
				}
				else
				{
					// The allocation returned null, so blff is skipped and the handle ends up
					// holding null.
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
			// Stores blff's result in the handle through the shared IProxy pointer type.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Nothing happens when disposing is false. U1 marshals the flag as one byte.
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
		/// Calls the disposing overload, then SuppressFinalize; repeated calls assign null again.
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
