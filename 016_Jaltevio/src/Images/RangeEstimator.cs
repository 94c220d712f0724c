using System;
using System.ComponentModel;
using Jaltevio.Interop.Template;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{
    /// <summary>
    /// Base class for estimator kinds; subclasses build the proxy and store it in m_proxy, which is
    /// internal so they can reach it.
    /// </summary>
    public abstract class RangeEstimator : Jaltevio.Interop.IProxyContainer, IRangeEstimator, IDisposable
    {
        internal RangeEstimatorHandle m_proxy;

        internal unsafe Jaltevio.Interop.Template.NativeBlock116* GetProxy() { NativeBlock116* proxy = m_proxy.Proxy(); GC.KeepAlive(this); return proxy; }
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle { get { if (m_proxy == null) { m_proxy = new RangeEstimatorHandle(); } return m_proxy; }  }
        /// <summary>
        /// Ensures the library is initialized before any estimator type is used.
        /// </summary>
        static RangeEstimator() { Library.Initialize(); }
        private unsafe void ReleaseProxy() { ProxyHandle.Handle = null; GC.KeepAlive(this); }
        /// <summary>
        /// Does no native work; each subclass constructor creates the proxy.
        /// </summary>
        public RangeEstimator() { }
        /// <summary>
        /// The estimator a viewer without its own takes: the standard one.
        /// </summary>
        public static RangeEstimator DefaultRangeEstimator
        {
            get
            {
                if (m_defaultRangeEstimator == null)
                    m_defaultRangeEstimator = new StandardRangeEstimator();
                return m_defaultRangeEstimator;
            }
        }
        private static RangeEstimator m_defaultRangeEstimator;
        /// <summary>
        /// Clearing the handle frees the proxy; subclasses call this on a failed construction.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { ProxyHandle.Handle = null; GC.KeepAlive(this); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); GC.KeepAlive(this); }

        private bool m_separateBands;

        /// <summary>
        /// The range of the data, as each kind of estimator finds it.
        /// </summary>
        public abstract Jaltevio.Math.IIntervalD GetRange(object data);

        /// <summary>
        /// When set, each band gets a range of its own.
        /// </summary>
        public virtual bool SeparateBands { get { return m_separateBands; } set { m_separateBands = value; } }
    }
}
