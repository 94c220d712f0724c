/*
 * Managed wrapper for a native MaxEpochCountSinceMinCost object, held through a
 * MaxEpochCountSinceMinCostProxy handle object. ProxyHandle creates it lazily, GetProxy reads its
 * pointer, and Dispose(true) disposes it. DefaultValues is one static object whose single property
 * forwards reads and writes of a long default to NativeMethods, holding nothing itself.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;
    using Jaltevio.System.Serialization.Binary;

    public partial class MaxEpochCountSinceMinCost : IProxyContainer, IMaxEpochCountSinceMinCost, ISerializable, IDisposable
    {
        /// <summary>
        /// Built with the type, and the same instance is returned by DefaultValues on every access.
        /// </summary>
        private static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochCountSinceMinCost.DefaultValuesClass m_defaultValues =
            new Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochCountSinceMinCost.DefaultValuesClass();

        private MaxEpochCountSinceMinCostProxy m_proxy;

        public static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochCountSinceMinCost.DefaultValuesClass DefaultValues =>
            m_defaultValues;

        /// <summary>
        /// Does not create the handle object, so ProxyHandle or other code must have set m_proxy
        /// before this runs.
        /// </summary>
        internal unsafe MaxEpochCountSinceMinCostNativeProxy* GetProxy()
        {
            MaxEpochCountSinceMinCostNativeProxy* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy is null)
                {
                    this.m_proxy = new MaxEpochCountSinceMinCostProxy();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Nothing is released when disposing is false; with true, a null m_proxy is skipped by the
        /// null-conditional call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ((IDisposable) this.m_proxy)?.Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class DefaultValuesClass
        {
            /// <summary>
            /// A long value passed through unchanged in both directions; no managed copy is kept,
            /// so a read always reflects the native side.
            /// </summary>
            public long MaxEpochCountSinceMinCost
            {
                get => 
                    NativeMethods.GetDefaultMaxEpochCountSinceMinCost();
                set => 
                    NativeMethods.SetDefaultMaxEpochCountSinceMinCost(value);
            }
        }
    }
}
