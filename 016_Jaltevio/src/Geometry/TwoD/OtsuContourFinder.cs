/*
 * Wraps a native object as an IOtsuContourFinder and exports it for composition as an
 * IContourFinder. The internal constructor allocates 96 bytes, builds the native proxy with
 * Module1.ayui and stores it in a lazily created handle; GetProxy returns that pointer and Dispose
 * detaches it.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Geometry.TwoD
{
	[Export(typeof(IContourFinder))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class OtsuContourFinder : global::Jaltevio.Interop.IProxyContainer, IOtsuContourFinder, global::Jaltevio.System.IExtendedPropertiesContainer, global::System.IDisposable
	{
		/// <summary>
		/// Typed handle for the NativeBlock60 proxy; ProxyHandle creates it during construction.
		/// </summary>
		internal global::Jaltevio.Interop.Template.OtsuContourFinderProxyHandle m_proxy;

		internal unsafe global::Jaltevio.Interop.Template.NativeBlock60* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock60* result = m_proxy.Proxy();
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
				// Lazy creation means the handle exists the first time it is read.
				if (m_proxy == (global::Jaltevio.Interop.Template.OtsuContourFinderProxyHandle)null)
				{
					m_proxy = new Jaltevio.Interop.Template.OtsuContourFinderProxyHandle();
				}
				return m_proxy;
			}
		}

		internal unsafe OtsuContourFinder(Jaltevio.System.Template.NativeReleaseB* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock60* ptr = (Jaltevio.Interop.Template.NativeBlock60*)(void*)Module1.@new(96uL);
			// True only after ayui returns; otherwise the finally block returns the 96-byte block
			// to Module1.delete.
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock60* proxy;
			try
			{
				if (ptr != null)
				{
					proxy = Module1.ayui(ptr, this, unmanagedObject, true, 1);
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
			// A null allocation leaves the handle holding a null pointer.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Clears the native pointer only when called with disposing true.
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
