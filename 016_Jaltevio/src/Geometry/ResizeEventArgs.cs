/*
 * Wraps a native resize-event object as a managed EventArgs. The internal constructor builds a
 * native proxy through Module1 and stores it in a lazily created ResizeEventArgsProxyHandle.
 * GetProxy hands that pointer back typed as NativeBlock44*. Dispose clears the stored pointer
 * through ReleaseProxy.
 */
namespace Jaltevio.Geometry
{
	using global::System;

	using Jaltevio_.Interop;
	using Jaltevio_.System.Template;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class ResizeEventArgs :
		global::System.EventArgs
	, IResizeEventArgs
	, IProxyContainer
	, IDisposable
	{
		private ResizeEventArgsProxyHandle m_proxy;

		/// <summary>
		/// Goes through ProxyHandle rather than m_proxy, so it also works if the handle was never
		/// created.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		internal unsafe ResizeEventArgs(NativeHandle63* unmanagedObject)
		{
			// If new returns null, the native build is skipped and ProxyHandle.Handle is set to
			// null.
			NativeBlock44* p = (NativeBlock44*)Module1.@new(96ul);
			NativeBlock44* q = null;

			try
			{
				if (p != null)
				{
					q = Module1.ResizeEventArgs_new(p, this, unmanagedObject, true, 1);
				}
			}
			catch
			{
				// Releases the block only when the native build throws; the size matches the one
				// given to new.
				Module1.delete(p, 96ul);
				throw;
			}

			ProxyHandle.Handle = (IProxy*)q;

			GC.KeepAlive(this);
		}

		public ResizeEventArgs(ICoordinatesD location)
		{
		}

		/// <summary>
		/// Reads m_proxy directly, so it needs ProxyHandle to have been touched first, which the
		/// internal constructor does.
		/// </summary>
		internal unsafe NativeBlock44* GetProxy()
		{
			var ptr = m_proxy.Proxy();
			GC.KeepAlive(this);
			return ptr;
		}

		[
			global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never),
			global::System.ComponentModel.Browsable(false),
			global::System.ComponentModel.ReadOnly(true)
		]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (null == m_proxy)
				{
					m_proxy = new Jaltevio.Interop.Template.ResizeEventArgsProxyHandle();
				}

				return m_proxy;
			}
		}

		/// <summary>
		/// Only the disposing path releases the proxy; a false argument does nothing.
		/// </summary>
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseProxy();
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
