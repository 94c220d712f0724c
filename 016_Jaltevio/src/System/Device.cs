/*
 * Wraps an unmanaged object as a managed class with two property-change events, kept in step with
 * native code, plus a ToString built from its Name. The constructor allocates 160 native bytes,
 * has Module1.bldn build the proxy there from this instance, the unmanaged pointer and a true
 * flag, and stores it in a lazily created CollectionHandle. Each event keeps a lazily created
 * list. One native call runs when the list's Boolean value turns true on add, and another when it
 * turns false on remove. Pointers reach native code as TokenDescriptor pointers from
 * CollectionHandle.Proxy, with no further cast.
 */
#pragma warning disable 1591

namespace Jaltevio.System
{
	// Type
	// Jaltevio.System.Device
	public unsafe partial class Device : IDevice, IExtendedPropertiesContainer, global::Jaltevio.Interop.IProxyContainer, IPropertyChangeEvents, global::System.IDisposable
	{
		/// <summary>
		/// Set during construction through ProxyHandle; its Proxy() gives the TokenDescriptor
		/// pointer used by every native call here.
		/// </summary>
		private global::Jaltevio.Interop.Template.CollectionHandle m_proxy;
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
				// bldm runs only when the list read false before this Add, so only the
				// subscription that changes the list's value reaches native code.
				global::System.Boolean hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					global::Jaltevio.Interop.Template.TokenDescriptor* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.bldm(native);
				}
				// Keeps the Device reachable until bldm returns.
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				// subscribed is always true, so bldl needs the list to read true before Remove and
				// false after; any other removal makes no native call.
				global::System.Boolean subscribed = true;
				global::System.Boolean hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if ((hadHandlers == subscribed) && (!GetPropertyChanging()))
				{
					global::Jaltevio.Interop.Template.TokenDescriptor* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.bldl(native);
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
					global::Jaltevio.Interop.Template.TokenDescriptor* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// bldk here and bldj below form the PropertyChanged pair, which tracks that
					// list alone.
					global::Module1.bldk(native);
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
					global::Jaltevio.Interop.Template.TokenDescriptor* native = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					global::Module1.bldj(native);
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
		/// Returns Handle as a TokenDescriptor pointer; callers must keep the Device reachable
		/// themselves while they use it.
		/// </summary>
		internal global::Jaltevio.Interop.Template.TokenDescriptor* GetProxy()
		{
			global::Jaltevio.Interop.Template.TokenDescriptor* ret = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return ret;
		}

		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.Browsable(false)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new global::Jaltevio.Interop.Template.CollectionHandle();
				}
				return m_proxy;
			}
		}

		internal Device(global::Jaltevio_.System.Template.NativeHandle023* unmanagedObject)
		{
			// The 160-byte size is repeated in delete below and must match.
			global::Jaltevio.Interop.Template.TokenDescriptor* native = (global::Jaltevio.Interop.Template.TokenDescriptor*)global::Module1.@new(160U);
			global::System.Boolean constructed = false;
			global::Jaltevio.Interop.Template.TokenDescriptor* proxy;
			try
			{
				if (native != null)
				{
					// bldn also receives true before the final 1. constructed flips only after
					// bldn returns, so if it throws, the finally block frees the block.
					proxy = global::Module1.bldn(native, this, unmanagedObject, true, 1);
					constructed = true;
				}
				else
				{
					// Null allocation: bldn is skipped and the handle is set to null.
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
		/// Equivalent to Dispose(true): assigns null to the handle.
		/// </summary>
		private void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		public override global::System.String ToString()
		{
			// Reads Name twice, once for the null test and once for LocalizedString. A null Name
			// gives an empty string instead of an exception.
			global::System.Boolean hasName = (!global::System.Object.ReferenceEquals(Name, null)) ? true : false;
			global::System.String retVar = (hasName != false) ? Name.LocalizedString : "";
			global::System.GC.KeepAlive(this);
			return retVar;
		}

		/// <summary>
		/// Clears the handle only on the disposing path. U1 marshals the flag as one byte.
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
		/// Disposes, then suppresses finalization; a second call assigns null again.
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
