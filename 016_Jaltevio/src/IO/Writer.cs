/*
 * Wraps a native writer object behind a WriterProxyHandle that is created on first access. The
 * two-argument Write forwards to the overload that takes conversion options. GetProxy hands out
 * the typed native pointer, and Dispose clears the handle.
 */
namespace Jaltevio.IO
{
    using global::Jaltevio.Interop.Template;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;

    public partial class Writer :
        global::Jaltevio.Interop.IProxyContainer,
        global::Jaltevio.IO.IWriter,
        IDisposable
    {
        internal WriterProxyHandle m_proxy;

        public virtual void Write(
            string fileName, object source)
        {
            // Supplies the Default conversion options, so both Write forms end in the same
            // overload.
            this.Write(fileName, source, ConversionOptionsEnum.Default);
        }

        internal unsafe NativeBlock85* GetProxy() 
        {
            NativeBlock85* result = this.m_proxy.Proxy();
            // Keeps this instance reachable until the pointer has been read from the handle.
            GC.KeepAlive(this);
            return result;
        }

        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy =
                            new WriterProxyHandle();
                }
                return this.m_proxy;
            }
        }

        protected virtual unsafe void Dispose(
            bool disposing)
        {
            if (disposing)
            {
                // Reading ProxyHandle creates an empty handle first if none exists, so this line
                // always has a handle to clear. A call with false changes nothing.
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
