using System;
using Jaltevio.Interop.Template;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    /// <summary>
    /// Wrapper for an image tile that also acts as an extended properties container.
    /// </summary>
    public partial class Tile : Jaltevio.Interop.IProxyContainer, ITile, Jaltevio.System.IExtendedPropertiesContainer, IDisposable
    {
        private TileHandle m_proxy;
        internal unsafe Jaltevio.Interop.Template.NativeBlock082* GetProxy() { NativeBlock082* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), Browsable(false), ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new TileHandle(); } return m_proxy; }  }
        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        internal unsafe Tile(Jaltevio_.System.Template.NativeCell36* unmanagedObject)
        {
            // Allocates a 96-byte block, matched by the delete size below.
            Jaltevio.Interop.Template.NativeBlock082* _tmp0_proxyImpl = (Jaltevio.Interop.Template.NativeBlock082*)Module1.@new(96UL);
            Jaltevio.Interop.Template.NativeBlock082* _tmp2_handle = null;
            bool _tmp1_success = false;
            try {
                if (_tmp0_proxyImpl != null) {
                    _tmp2_handle = Module1.tilector(_tmp0_proxyImpl, this, unmanagedObject, true, 1);
                }
                _tmp1_success = true;
            } finally {
                // The raw block is freed only when the native ctor threw.
                if (!_tmp1_success) {
                    Module1.delete(_tmp0_proxyImpl, 96UL);
                }
            }
            // Ownership moves to the handle once construction has succeeded.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)_tmp2_handle;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Releases the proxy only during explicit disposal.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
    }
}
