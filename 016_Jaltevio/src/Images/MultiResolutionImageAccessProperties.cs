/*
 * Wraps a native multi-resolution access properties object. The internal constructor builds a
 * native proxy around it and keeps the pointer in ProxyHandle, GetProxy reads it back, and Dispose
 * or ReleaseProxy clear it.
 */
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    public partial class MultiResolutionImageAccessProperties : Jaltevio.Interop.IProxyContainer, IMultiResolutionImageAccessProperties, IDisposable
    {
        private MultiResolutionImageAccessPropertiesHandle m_proxy;
        internal unsafe Jaltevio.Interop.Template.NativeBlock115* GetProxy() { NativeBlock115* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new MultiResolutionImageAccessPropertiesHandle(); } return m_proxy; }  }
        /// <summary>
        /// Allocates proxy memory natively and builds the proxy. If the native constructor throws,
        /// the finally block frees that memory with the same size and the exception goes on.
        /// </summary>
        internal unsafe MultiResolutionImageAccessProperties(Jaltevio_.System.Template.NativeMultiResolutionObject* unmanagedObject)
        {
            Jaltevio.Interop.Template.NativeBlock115* memory = (Jaltevio.Interop.Template.NativeBlock115*)Module1.@new(96UL);
            Jaltevio.Interop.Template.NativeBlock115* proxy = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    proxy = Module1.multiresolutionimageaccesspropertiesctor(memory, this, unmanagedObject, true, 1);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 96UL);
                }
            }
            // If the allocation gave null, proxy is still null and the handle is set to null.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
    }
}
