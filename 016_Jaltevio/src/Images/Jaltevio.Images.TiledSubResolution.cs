using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using Jaltevio.Images.Capture;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System.Template;

namespace Jaltevio.Images
{
	public partial class TiledSubResolution : IProxyContainer, ITiledSubResolution, IDisposable
	{
		private TiledSubResolutionHandle m_proxy;

		/// <summary>
		/// Same lazy-handle precondition as ProxyHandle: read ProxyHandle first or m_proxy is null.
		/// </summary>
		internal unsafe NativeBlock117* GetProxy()
		{
			NativeBlock117* result = m_proxy.Proxy();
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
					m_proxy = new TiledSubResolutionHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Allocates a 96-byte native proxy bound to this wrapper. If the native constructor
		/// throws, constructed stays false and the finally block frees the block. If the allocation
		/// returns null, the handle is set to null.
		/// </summary>
		internal unsafe TiledSubResolution(Block8Part67* unmanagedObject)
		{
			NativeBlock117* memory = (NativeBlock117*)Module1.@new(96ul);
			NativeBlock117* ptr = null;
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					ptr = Module1.bgmf(memory, this, unmanagedObject, true, 1);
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
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)ptr;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only explicit disposal clears the handle. The finalizer path does nothing here and
		/// leaves release to the handle.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Finalization is suppressed after the handle is cleared.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
