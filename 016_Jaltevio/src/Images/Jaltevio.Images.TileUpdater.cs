/*
 * Wraps a native object that has no events. The constructor has Module1.bgnf build a proxy in a
 * new 96-byte block and stores it in a TileUpdaterHandle; GetProxy reads it back as a
 * NativeBlock092 pointer, and Dispose(true) clears it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System.Template;

namespace Jaltevio.Images
{
	public partial class TileUpdater : IProxyContainer, ITileUpdater, IDisposable
	{
		/// <summary>
		/// Created lazily by ProxyHandle. GetProxy assumes the constructor has already gone through
		/// that getter.
		/// </summary>
		private TileUpdaterHandle m_proxy;

		internal unsafe NativeBlock092* GetProxy()
		{
			NativeBlock092* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[ReadOnly(true)]
		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new TileUpdaterHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Same pattern as the other wrappers: a 96-byte block is freed only when the native
		/// constructor throws before constructed is set.
		/// </summary>
		internal unsafe TileUpdater(wq* unmanagedObject)
		{
			NativeBlock092* memory = (NativeBlock092*)Module1.@new(96ul);
			NativeBlock092* ptr = null;
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					ptr = Module1.bgnf(memory, this, unmanagedObject, true, 1);
					constructed = true;
				}
				else
				{
					ptr = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)memory, 96ul);
				}
			}
			// If bgnf throws, this line is never reached, and the finally block has already freed
			// the 96 bytes.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)ptr;
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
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
