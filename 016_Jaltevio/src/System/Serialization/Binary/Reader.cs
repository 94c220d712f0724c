/*
 * A binary-serialization reader backed by a native proxy. The internal constructor takes 96 bytes
 * from Module1.@new, builds the proxy around an existing native object with Module1.boow, and
 * stores it in a lazily created BinaryReaderProxyHandle that GetProxy reads. Disposing clears the
 * handle, and the single-argument Read forwards with false as its flag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio_.System.Template;

namespace Jaltevio.System.Serialization.Binary
{
    public partial class Reader : IProxyContainer, IReader, IDisposable
    {
        private BinaryReaderProxyHandle m_proxy;

        public virtual void Read(ref object @object)
        {
            this.Read(ref @object, false);
        }

        internal unsafe NativeBlock672* GetProxy()
        {
            NativeBlock672* proxyRef = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxyRef;
        }

        [Browsable(false), DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new BinaryReaderProxyHandle();
                }
                return this.m_proxy;
            }
        }

        internal unsafe Reader(Jaltevio.System.Template.NativeStub23* unmanagedObject)
        {
            NativeBlock672* proxy;
            bool constructed = false;
            // If Module1.boow throws, constructed stays false and the 96 bytes go back through
            // Module1.delete. A null allocation stores a null proxy.
            NativeBlock672* memory = (NativeBlock672*) Module1.@new(96ul);
            try
            {
                if (memory != null)
                {
                    proxy = Module1.boow(memory, this, unmanagedObject, true, 1);
                }
                else
                {
                    proxy = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory, 96ul);
                }
            }
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) proxy;
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseProxy()
        {
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path clears the proxy handle; a call with false does nothing here.
        /// The public Dispose then suppresses finalization, so this runs once through that route.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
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
