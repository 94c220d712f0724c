/*
 * Wraps a native tile. The internal constructor builds a native proxy around it and keeps it in
 * ProxyHandle, GetProxy returns the raw pointer, and Dispose clears the handle.
 */
using System;
using Jaltevio.Interop.Template;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    public partial class Tile : Jaltevio.Interop.IProxyContainer, ITile, Jaltevio.System.IExtendedPropertiesContainer, IDisposable
    {
        private TileHandle m_proxy;
        /// <summary>
        /// KeepAlive keeps this wrapper reachable until the pointer has been read.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeBlock082* GetProxy() { NativeBlock082* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), Browsable(false), ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new TileHandle(); } return m_proxy; }  }
        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        /// <summary>
        /// If the native constructor throws, the finally block frees the memory with the same size
        /// and the exception reaches the caller. A null allocation leaves the handle null.
        /// </summary>
        internal unsafe Tile(Jaltevio_.System.Template.NativeCell36* unmanagedObject)
        {
            Jaltevio.Interop.Template.NativeBlock082* memory = (Jaltevio.Interop.Template.NativeBlock082*)Module1.@new(96UL);
            Jaltevio.Interop.Template.NativeBlock082* proxy = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    proxy = Module1.tilector(memory, this, unmanagedObject, true, 1);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 96UL);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// With disposing false nothing happens; with true the handle is set to null, just as
        /// ReleaseProxy does.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
    }
}
