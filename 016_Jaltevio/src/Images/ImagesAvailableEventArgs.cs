/*
 * Wraps a native object as ImagesAvailableEventArgs with the same allocate, construct and
 * store-in-handle sequence as ImageAvailableEventArgs, using NativeBlock112 and
 * ConstructImagesAvailableArgsProxy. Dispose routes through ReleaseProxy, which clears the handle.
 * An empty conversion-registration class for the interface closes the file.
 */
namespace Jaltevio.Images
{
    using Jaltevio;
    using Jaltevio.Interop.Template;
    using Jaltevio_.System.Template;

    public unsafe partial class ImagesAvailableEventArgs : global::System.EventArgs, IImagesAvailableEventArgs, Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        private ImagesAvailableArgsProxyHandle m_proxy;

        /// <summary>
        /// KeepAlive follows the pointer read so that this object, and the handle it references,
        /// stay reachable until the read is done.
        /// </summary>
        internal NativeBlock112* GetProxy()
        {
            var proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }

        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // The first read creates the handle. The constructor performs that read, so later
                // GetProxy calls find m_proxy already set.
                if (m_proxy == null) m_proxy = new ImagesAvailableArgsProxyHandle();
                return m_proxy;
            }
        }

        internal ImagesAvailableEventArgs(NativeCell26* unmanagedObject)
        {
            // A null result from @new skips the construct call and stores a null pointer in the
            // handle.
            NativeBlock112* proxy = (NativeBlock112*)Module1.@new(0x60UL);
            bool success = false;
            NativeBlock112* returnValue;
            try
            {
                if (proxy == null)
                {
                    returnValue = (NativeBlock112*)0;
                }
                else
                {
                    returnValue = Module1.ConstructImagesAvailableArgsProxy(proxy, this, unmanagedObject, true, 1);
                }
                // Set after the construct call so that, if the call throws, finally deletes the
                // block with the allocation size and the exception propagates without the handle
                // being set.
                success = true;
            }
            finally
            {
                if (!success)
                {
                    Module1.delete(proxy, 0x60UL);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)returnValue;
            global::System.GC.KeepAlive(this);
        }

        private void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// A false argument does nothing; only the disposing path calls ReleaseProxy.
        /// </summary>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    internal class ImagesAvailableArgsProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock112* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock112*)Handle; }
        public ImagesAvailableArgsProxyHandle()
        {
        }
    }
}
namespace Jaltevio.Images
{
    internal class IImagesAvailableEventArgsRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IImagesAvailableEventArgsRegistration()
        {
        }
    }
}
