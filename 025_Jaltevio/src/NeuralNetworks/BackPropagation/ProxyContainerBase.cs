/*
 * Holds a ManagedTemplateProxyHandle that is created lazily on the first read of ProxyHandle.
 * Disposal sets that handle's Handle to null, and the public Dispose follows the usual dispose
 * pattern.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public class ProxyContainerBase : IProxyContainer, IDisposable
    {
        internal ManagedTemplateProxyHandle m_proxy;

        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // The handle is created on first access, so even a dispose call made before any
                // other use creates one just to clear it.
                if (m_proxy == null) m_proxy = new ManagedTemplateProxyHandle();
                return m_proxy;
            }
        }

        private unsafe void DisposeProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The bool is marshaled as one byte; only the disposing path clears the handle, while the
        /// finalizer path does nothing.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
            // Tells the runtime it need not finalize this object, since its cleanup has already
            // run.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
