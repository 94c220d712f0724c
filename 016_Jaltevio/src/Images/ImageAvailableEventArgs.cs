/*
 * Exposes a native object as managed event arguments by pairing it with a native proxy block held
 * in a lazily created SafeProxyHandle subclass. The constructor allocates the block, has Module1
 * build the proxy around this object and the given pointer, and stores the result in the handle.
 * GetProxy reads the result back as a typed pointer, and Dispose clears the handle.
 */
namespace Jaltevio.Images
{
    using Jaltevio;
    using Jaltevio.Interop.Template;
    using Jaltevio_.System.Template;

    public unsafe partial class ImageAvailableEventArgs : global::System.EventArgs, IImageAvailableEventArgs, Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        private ImageAvailableArgsProxyHandle m_proxy;

        /// <summary>
        /// m_proxy is set by the constructor's ProxyHandle read, so a constructed object doesn't
        /// find it null here. KeepAlive keeps this object reachable until the pointer has been
        /// taken.
        /// </summary>
        internal NativeBlock105* GetProxy()
        {
            var proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null) m_proxy = new ImageAvailableArgsProxyHandle();
                return m_proxy;
            }
        }

        internal ImageAvailableEventArgs(NativeCell24* unmanagedObject)
        {
            // If allocation returns null, the handle simply stores a null pointer and no exception
            // is raised.
            NativeBlock105* proxy = (NativeBlock105*)Module1.@new(0x60UL);
            bool success = false;
            NativeBlock105* returnValue;
            try
            {
                if (proxy == null)
                {
                    returnValue = (NativeBlock105*)0;
                }
                else
                {
                    returnValue = Module1.ConstructImageAvailableArgsProxy(proxy, this, unmanagedObject, true, 1);
                }
                // Reached only when the construct call returns, so finally frees the block only
                // when that call threw, passing the same size as the allocation.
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
    internal class ImageAvailableArgsProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock105* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock105*)Handle; }
        public ImageAvailableArgsProxyHandle()
        {
        }
    }
}
