/*
 * Managed wrapper for a native MinAverageBlockDescent object, held through a
 * MinAverageBlockDescentProxy handle object that ProxyHandle creates lazily and Dispose(true)
 * disposes, with GetProxy exposing its raw pointer. The static DefaultValues object forwards three
 * defaults to NativeMethods: a double threshold plus a block count and block size that are
 * unsigned on the native side.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;
    using Jaltevio.System.Serialization.Binary;

    public partial class MinAverageBlockDescent : IProxyContainer, IMinAverageBlockDescent, ISerializable, IDisposable
    {
        /// <summary>
        /// Created with the type and shared; DefaultValues returns this same object each time.
        /// </summary>
        private static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MinAverageBlockDescent.DefaultValuesClass m_defaultValues =
            new Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MinAverageBlockDescent.DefaultValuesClass();

        private MinAverageBlockDescentProxy m_proxy;

        public static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MinAverageBlockDescent.DefaultValuesClass DefaultValues =>
            m_defaultValues;

        /// <summary>
        /// Reads m_proxy without creating it, so the handle object must exist first; hold this
        /// object reachable yourself if the pointer outlives the call.
        /// </summary>
        internal unsafe MinAverageBlockDescentNativeProxy* GetProxy()
        {
            MinAverageBlockDescentNativeProxy* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy is null)
                {
                    this.m_proxy = new MinAverageBlockDescentProxy();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// Disposal touches only the handle object, and only when disposing is true and m_proxy is
        /// not null.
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
            /// The double is passed to and from native code as is, with no managed range check.
            /// </summary>
            public double MinAverageBlockDescent
            {
                get => 
                    NativeMethods.GetDefaultMinAverageBlockDescent();
                set => 
                    NativeMethods.SetDefaultMinAverageBlockDescent(value);
            }

            /// <summary>
            /// Signed here, unsigned natively: in an unchecked context, setting -2 stores
            /// 4294967294, and the getter maps that back to -2.
            /// </summary>
            public int BlockCount
            {
                get => 
                    ((int) NativeMethods.GetDefaultMinAverageBlockDescentBlockCount());
                set => 
                    NativeMethods.SetDefaultMinAverageBlockDescentBlockCount((uint) value);
            }

            /// <summary>
            /// Same cast rule as BlockCount; values from 0 to 2147483647 pass through both
            /// directions unchanged.
            /// </summary>
            public int BlockSize
            {
                get => 
                    ((int) NativeMethods.GetDefaultMinAverageBlockDescentBlockSize());
                set => 
                    NativeMethods.SetDefaultMinAverageBlockDescentBlockSize((uint) value);
            }
        }
    }
}
