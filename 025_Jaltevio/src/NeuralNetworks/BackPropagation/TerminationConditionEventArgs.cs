/*
 * Event arguments that own an EventArgsProxy handle object, created on first use by either
 * GetProxy or ProxyHandle and disposed when Dispose runs with disposing true; GetProxy hands out
 * the raw native pointer that object wraps.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;

    public partial class TerminationConditionEventArgs : EventArgs, IProxyContainer, ITerminationConditionEventArgs, IDisposable
    {
        private EventArgsProxy m_proxy;

        /// <summary>
        /// Creates the handle object itself if it is absent before reading its pointer, so this can
        /// be called first; KeepAlive covers only this call.
        /// </summary>
        internal unsafe EventArgsNativeProxy* GetProxy()
        {
            if (this.m_proxy is null)
            {
                this.m_proxy = new EventArgsProxy();
            }
            EventArgsNativeProxy* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy is null)
                {
                    this.m_proxy = new EventArgsProxy();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// The null-conditional call skips disposal when no handle object was ever created; m_proxy
        /// still refers to the disposed object afterwards.
        /// </summary>
        private void DisposeProxy()
        {
            ((IDisposable) this.m_proxy)?.Dispose();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisposeProxy();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
