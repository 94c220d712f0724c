/*
 * Carries a warning's exception, level and optional category, either as plain managed fields or
 * wrapped around a native object through a proxy. The internal constructor allocates a 96-byte
 * block and builds the proxy in it, freeing the block only if construction throws; the public
 * constructors just store their arguments and leave the handle uncreated until ProxyHandle is
 * read.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System;
using System.ComponentModel;
using System.Diagnostics;
using Com = Jaltevio_.System;

namespace Jaltevio.System
{
    public partial class WarningEventArgs : EventArgs, IWarningEventArgs, IProxyContainer, IDisposable
    {
        private WarningEventArgsHandle m_proxy;
        private IException m_exception;
        private WarningLevelEnum m_level;
        private string m_category;

        internal unsafe WarningEventArgs(Com.Template.NativeHandle132* unmanagedObject)
        {
            NativeBlock712* memory = (NativeBlock712*)Module1.@new(96ul);
            NativeBlock712* proxy = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                    proxy = Module1.ConstructWarningEventArgsProxy(memory, this, unmanagedObject, true, 1);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory, 96ul);
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
        }

        public WarningEventArgs(IException exception, WarningLevelEnum level, string category)
        {
            m_exception = exception;
            m_level = level;
            m_category = category;
        }
        /// <summary>
        /// Leaves m_category null when no category is given.
        /// </summary>
        public WarningEventArgs(IException exception, WarningLevelEnum level)
        {
            m_exception = exception;
            m_level = level;
        }

        internal unsafe NativeBlock712* GetProxy()
        {
            // Reads m_proxy directly, so it expects the handle to exist, as it does after the
            // internal constructor.
            return m_proxy.Proxy();
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                    m_proxy = new WarningEventArgsHandle();
                return m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            // Goes through ProxyHandle, so it creates the handle even for instances built by the
            // public constructors.
            ProxyHandle.Handle = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseProxy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
