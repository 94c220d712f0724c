/*
 * Managed side of a native MaxEpochCount object, reached through a MaxEpochCountProxy handle
 * object that ProxyHandle creates on first read and Dispose(true) disposes. The static
 * DefaultValues instance reads and writes a default through NativeMethods, passing no instance, so
 * no managed copy of that default exists.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;
    using Jaltevio.System.Serialization.Binary;

    public partial class MaxEpochCount : IProxyContainer, IMaxEpochCount, ISerializable, IDisposable
    {
        /// <summary>
        /// Created once per process with the type, so every reader of DefaultValues gets this same
        /// object.
        /// </summary>
        private static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochCount.DefaultValuesClass m_defaultValues =
            new Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochCount.DefaultValuesClass();

        private MaxEpochCountProxy m_proxy;

        public static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochCount.DefaultValuesClass DefaultValues =>
            m_defaultValues;

        /// <summary>
        /// Dereferences m_proxy with no null check, so it must already be set, for example by
        /// reading ProxyHandle; KeepAlive covers only this call.
        /// </summary>
        internal unsafe MaxEpochCountNativeProxy* GetProxy()
        {
            MaxEpochCountNativeProxy* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy is null)
                {
                    this.m_proxy = new MaxEpochCountProxy();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Disposes the handle object only on the disposing path, and skips it when none was
        /// created.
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
            /// Each get and set goes straight to NativeMethods with no instance argument, so every
            /// DefaultValuesClass object sees one shared setting.
            /// </summary>
            public long MaxEpochCount
            {
                get => 
                    NativeMethods.GetDefaultMaxEpochCount();
                set => 
                    NativeMethods.SetDefaultMaxEpochCount(value);
            }
        }
    }
}
