/*
 * Builds a managed window around a native bitmap window. The constructor allocates and constructs
 * a native proxy that receives this instance, then stores it in a BitmapWindowHandle. GetProxy
 * reads that pointer back for native calls, and explicit disposal clears the handle; finalization
 * does nothing here.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio_.System.Template;

namespace Jaltevio.Windows
{
	/// <summary>
	/// Represents a bitmap window object.
	/// </summary>
	public partial class BitmapWindow : IBitmapWindow, IProxyContainer, IDisposable
	{
        private BitmapWindowHandle m_proxy;

        internal unsafe NativeBlock722* GetProxy()
        {
            NativeBlock722* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                    m_proxy = new BitmapWindowHandle();
                return m_proxy;
            }
        }

        internal unsafe BitmapWindow(NativeBlock61* unmanagedObject)
        {
            // Allocates 96 bytes and constructs the proxy in place. If construction throws, the
            // finally block frees the same 96 bytes, so the block does not leak. If allocation
            // returns null, no proxy is built and the handle is set to null.
            NativeBlock722* memory = (NativeBlock722*)Module1.@new(96);
            NativeBlock722* proxy = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                    proxy = Module1.ConstructBitmapWindowProxy(memory, this, unmanagedObject, true, 1);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory, 96);
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only explicit disposal clears the handle; a call with disposing false does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseProxy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}namespace Jaltevio.Interop.Template
{
	internal class BitmapWindowHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the stored handle as NativeBlock722* without any check, so the handle must
	    /// hold that type or null.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock722* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock722*)Handle; }
	}
}
