/*
 * Wraps a native preview properties generator in a managed object that talks to it through a
 * native proxy. The internal constructor allocates a 96-byte native block and builds the proxy in
 * it around the given native object and this instance. It then stores the resulting pointer in a
 * handle that is created on first access. GetProxy reads the pointer back, and Dispose(true)
 * clears the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.IO.Preview;
using Jaltevio_.System;
using Jaltevio_.Interop;

namespace Jaltevio.IO.Preview
{
    public partial class PreviewExtendedPropertiesGenerator : IProxyContainer, IPreviewExtendedPropertiesGenerator, IDisposable
    {
        internal Jaltevio.Interop.Template.PreviewProxyHandle m_proxy = default;
        /// <summary>
        /// Returns the pointer held by m_proxy; GC.KeepAlive keeps this instance reachable until
        /// the pointer has been read.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeBlock792* GetProxy()
        {
            Jaltevio.Interop.Template.NativeBlock792* result = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if ((this.m_proxy == default))
                {
                    this.m_proxy = new Jaltevio.Interop.Template.PreviewProxyHandle();
                }
                return this.m_proxy;
            }
        }
        internal unsafe PreviewExtendedPropertiesGenerator(Jaltevio_.System.Template.NativeHandle77* unmanagedObject) : base()
        {
            Jaltevio.Interop.Template.NativeBlock792* result = default;
            Jaltevio.Interop.Template.NativeBlock792* tmp = ((Jaltevio.Interop.Template.NativeBlock792*)(Module1.@new(96UL)));
            try
            {
                // If the allocation returned null, no proxy is built and the handle later receives
                // a null pointer.
                if (tmp != null)
                {
                    result = Module1.ConstructPreviewExtendedPropertiesGeneratorProxy(tmp, this, unmanagedObject, true, 1);
                }
                else
                {
                    result = default;
                }
            }
            catch 
            {
                // The block is freed only when proxy construction throws, and the exception is
                // then rethrown.
                Module1.delete(tmp, 96UL);
                throw;
            }
            // The first access to ProxyHandle creates the handle, so this assignment always has
            // one to write into.
            this.ProxyHandle.Handle = ((Jaltevio_.Interop.IProxy*)(result));
            GC.KeepAlive(this);
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = default;
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    internal class PreviewProxyHandle : SafeProxyHandle
    {
    }
}

namespace Jaltevio.IO.Preview
{
    internal class IPreviewExtendedPropertiesGeneratorRegistration : IConversionRegistration
    {
    }
}
