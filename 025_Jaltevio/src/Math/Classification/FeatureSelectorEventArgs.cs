/*
 * FeatureSelectorEventArgs carries a FeatureSelectorProxyHandle, created on the first read of
 * ProxyHandle, whose Proxy() yields the native selector pointer. Disposing does not dispose the
 * handle object. It only sets the handle's pointer to null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.Math.Classification
{
	public partial class FeatureSelectorEventArgs : EventArgs, IFeatureSelectorEventArgs, IProxyContainer, IDisposable
	{
		private Jaltevio.Interop.Template.FeatureSelectorProxyHandle m_proxy;

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				// Created once; every later read returns the same handle.
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.FeatureSelectorProxyHandle();
				}
				return m_proxy;
			}
		}

		internal unsafe Jaltevio.Interop.Template.NativeFeatureSelectorProxy* GetProxy()
		{
			// Uses the field directly, so ProxyHandle must already have created the handle.
			Jaltevio.Interop.Template.NativeFeatureSelectorProxy* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		private unsafe void Dispose_FreeProxy()
		{
			// Going through ProxyHandle means a handle is created here if none existed, only to
			// have its pointer cleared.
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Dispose_FreeProxy();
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
