using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    /// <summary>
    /// Wrapper over the native settings of multi-resolution image access.
    /// </summary>
    public partial class MultiResolutionImageAccessProperties : Jaltevio.Interop.IProxyContainer, IMultiResolutionImageAccessProperties, IDisposable
    {
        private MultiResolutionImageAccessPropertiesHandle m_proxy;
        internal unsafe Jaltevio.Interop.Template.NativeBlock115* GetProxy() { NativeBlock115* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new MultiResolutionImageAccessPropertiesHandle(); } return m_proxy; }  }
        internal unsafe MultiResolutionImageAccessProperties(Jaltevio_.System.Template.NativeMultiResolutionObject* unmanagedObject)
        {
            // Allocates a 96-byte block, the same size later passed to delete on failure.
            Jaltevio.Interop.Template.NativeBlock115* _tmp0_proxyImpl = (Jaltevio.Interop.Template.NativeBlock115*)Module1.@new(96UL);
            Jaltevio.Interop.Template.NativeBlock115* _tmp2_handle = null;
            bool _tmp1_success = false;
            try {
                if (_tmp0_proxyImpl != null) {
                    _tmp2_handle = Module1.multiresolutionimageaccesspropertiesctor(_tmp0_proxyImpl, this, unmanagedObject, true, 1);
                }
                _tmp1_success = true;
            } finally {
                // On a throwing native ctor, the block is freed here because no handle has taken
                // ownership yet.
                if (!_tmp1_success) {
                    Module1.delete(_tmp0_proxyImpl, 96UL);
                }
            }
            // A null allocation leaves this handle null.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)_tmp2_handle;
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        /// <summary>
        /// Releases the native proxy only when called from Dispose().
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
    }
}
