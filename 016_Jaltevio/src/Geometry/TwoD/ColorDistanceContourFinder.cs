/*
 * Wraps a native object as an IContourFinder and exports it for composition under that interface.
 * The internal constructor allocates a 96-byte block, builds the native proxy with Module1.ayqz
 * and stores it in a lazily created handle, which GetProxy reads and Dispose clears.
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
	public partial class ColorDistanceContourFinder : global::Jaltevio.Interop.IProxyContainer, IContourFinder, global::Jaltevio.System.IExtendedPropertiesContainer, global::System.IDisposable
	{
		/// <summary>
		/// Typed native handle. It is created by the ProxyHandle getter during construction;
		/// GetProxy reads it without a null check.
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
				// Creates the handle on first access, so callers always get an object back.
				if (m_proxy == (global::Jaltevio.Interop.Template.ColorDistanceContourFinderProxyHandle)null)
				{
					m_proxy = new Jaltevio.Interop.Template.ColorDistanceContourFinderProxyHandle();
				}
				return m_proxy;
			}
		}

		internal unsafe ColorDistanceContourFinder(Jaltevio.System.Template.NativeHandleReleaser28* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock59* ptr = (Jaltevio.Interop.Template.NativeBlock59*)(void*)Module1.@new(96uL);
			// Set only after ayqz returns, so the finally block gives the 96-byte block back to
			// Module1.delete only when ayqz throws.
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
		/// Clears the native pointer only when disposing is true.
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
