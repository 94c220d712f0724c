/*
 * Wraps a native object as an IContourFinder through the same handle type, NativeBlock59 pointer
 * and Module1.ayqz constructor call that ColorDistanceContourFinder uses, but without the
 * composition export. The constructor builds the proxy into a 96-byte block and stores it in the
 * lazily created handle; GetProxy reads that handle and Dispose clears it.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Geometry.TwoD
{
	public partial class ContourFinder : global::Jaltevio.Interop.IProxyContainer, IContourFinder, global::Jaltevio.System.IExtendedPropertiesContainer, global::System.IDisposable
	{
		/// <summary>
		/// Handle holding the NativeBlock59 proxy pointer; it is created through ProxyHandle in the
		/// constructor.
		/// </summary>
		internal global::Jaltevio.Interop.Template.ColorDistanceContourFinderProxyHandle m_proxy;

		internal unsafe global::Jaltevio.Interop.Template.NativeBlock59* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock59* result = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == (global::Jaltevio.Interop.Template.ColorDistanceContourFinderProxyHandle)null)
				{
					m_proxy = new Jaltevio.Interop.Template.ColorDistanceContourFinderProxyHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Detaches the native pointer, as Dispose(true) does.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Allocates 96 bytes, passes them to Module1.ayqz together with this wrapper and the
		/// unmanaged object, and then stores the proxy in the handle.
		/// </summary>
		internal unsafe ContourFinder(Jaltevio.System.Template.NativeHandleReleaser28* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock59* ptr = (Jaltevio.Interop.Template.NativeBlock59*)(void*)Module1.@new(96uL);
			// If ayqz throws, this flag is still false, and the finally block returns the block to
			// Module1.delete with the same size.
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock59* proxy;
			try
			{
				if (ptr != null)
				{
					proxy = Module1.ayqz(ptr, this, unmanagedObject, true, 1);
				}
				else
				{
					proxy = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(ptr, 96uL);
				}
			}
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Only the disposing path clears the handle's pointer.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			global::System.GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
}
