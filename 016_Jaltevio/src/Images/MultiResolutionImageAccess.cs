/*
 * Managed wrapper around a native multi-resolution image access object, reached through a proxy
 * pointer in ProxyHandle. It forwards the native ImageReady event to managed handlers kept in a
 * weak multicast container. The native event is hooked when the first handler is added and
 * unhooked when the last is removed, and raise_ImageReady hands an event to the container.
 */
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    public partial class MultiResolutionImageAccess : Jaltevio.Interop.IProxyContainer, IMultiResolutionImageAccess, IDisposable
    {
        private MultiResolutionImageAccessHandle m_proxy;
        private Jaltevio.System.WeakMulticastDelegate m_ImageReady;
        private Jaltevio.System.WeakMulticastDelegate GetImageReady()
        {
            if (m_ImageReady == null)
            {
                m_ImageReady = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_ImageReady;
        }

        public virtual event EventHandler ImageReady
        {
            // The native add call runs only when the container's bool conversion was false before
            // this handler was added.
            add { bool _hadHandlers = GetImageReady(); GetImageReady().Add(value); if (!_hadHandlers) { unsafe { NativeBlock160* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.multiresolutionimageaccessaddImageReady(_proxyImpl); } } GC.KeepAlive(this); }
            // The native remove call runs only when that conversion goes from true to false across
            // the removal.
            remove { Jaltevio.System.WeakMulticastDelegate _delegateContainer = GetImageReady(); bool _hadHandlers = _delegateContainer; _delegateContainer.Remove(value); bool _hasHandlers = _delegateContainer; if (_hadHandlers && !_hasHandlers) { unsafe { NativeBlock160* _proxyImpl = m_proxy.Proxy(); GC.KeepAlive(this); Module1.multiresolutionimageaccessremoveImageReady(_proxyImpl); } } GC.KeepAlive(this); }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ImageReady(object sender, EventArgs e) => GetImageReady().Invoke(sender, e);
        internal unsafe NativeBlock160* GetProxy() { NativeBlock160* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new Jaltevio.Interop.Template.MultiResolutionImageAccessHandle(); } return m_proxy; }  }
        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        /// <summary>
        /// The handle is cleared only when disposing is true; Dispose() passes true and also stops
        /// finalization.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }
    }
}
