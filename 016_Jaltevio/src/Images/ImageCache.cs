/*
 * Wraps a native object as an ImageCache using the same proxy pattern as ImageAvailableEventArgs.
 * ConstructImageCacheProxy builds a native block, which is stored in a lazily created
 * ImageCacheProxyHandle, read back by GetProxy and cleared on Dispose. It also declares an empty
 * conversion-registration class for the cache interface.
 */
namespace Jaltevio.Images
{
    using Jaltevio;
    using Jaltevio.Interop.Template;
    using Jaltevio_.System.Template;

    public unsafe partial class ImageCache : Jaltevio.Interop.IProxyContainer, IImageCache, global::System.IDisposable
    {
        private ImageCacheProxyHandle m_proxy;

        internal NativeBlock106* GetProxy()
        {
            var proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Because creation is lazy, the constructor's own assignment through this getter
                // is what first sets m_proxy, which GetProxy then relies on.
                if (m_proxy == null) m_proxy = new ImageCacheProxyHandle();
                return m_proxy;
            }
        }

        internal ImageCache(NativeCell28* unmanagedObject)
        {
            NativeBlock106* proxy = (NativeBlock106*)Module1.@new(0x60UL);
            bool success = false;
            NativeBlock106* returnValue;
            try
            {
                if (proxy == null)
                {
                    returnValue = (NativeBlock106*)0;
                }
                else
                {
                    // The native proxy receives this managed object alongside the native pointer
                    // before the handle is set. If this call throws, finally frees the block and
                    // the handle stays unset.
                    returnValue = Module1.ConstructImageCacheProxy(proxy, this, unmanagedObject, true, 1);
                }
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

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Only the disposing path clears the handle. Dispose() passes true and then
                // suppresses finalization, so a repeated call just clears it again.
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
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
    internal class ImageCacheProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// Casts whatever Handle holds, null included, directly to the cache's block type.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock106* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock106*)Handle; }
        public ImageCacheProxyHandle()
        {
        }
    }
}
namespace Jaltevio.Images
{
    internal class IImageCacheRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IImageCacheRegistration()
        {
        }
    }
}
