/*
 * Managed wrapper for a native MaxEpochOfIncreasingCost object, reached through a
 * MaxEpochOfIncreasingCostProxy handle object. ProxyHandle creates that object on first read,
 * GetProxy returns its native pointer, and Dispose(true) disposes it. The static DefaultValues
 * object exposes two defaults, a long count and a block size, both forwarded to NativeMethods with
 * no managed storage.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;
    using Jaltevio.System.Serialization.Binary;

    public partial class MaxEpochOfIncreasingCost : IProxyContainer, IMaxEpochOfIncreasingCost, ISerializable, IDisposable
    {
        /// <summary>
        /// One instance for the whole process, shared by every DefaultValues reader.
        /// </summary>
        private static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochOfIncreasingCost.DefaultValuesClass m_defaultValues =
            new Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochOfIncreasingCost.DefaultValuesClass();

        private MaxEpochOfIncreasingCostProxy m_proxy;

        public static Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions.MaxEpochOfIncreasingCost.DefaultValuesClass DefaultValues =>
            m_defaultValues;

        /// <summary>
        /// Expects m_proxy to be set already, since it is dereferenced without a null check; the
        /// pointer is only kept safe for the length of this call.
        /// </summary>
        internal unsafe MaxEpochOfIncreasingCostNativeProxy* GetProxy()
        {
            MaxEpochOfIncreasingCostNativeProxy* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy is null)
                {
                    this.m_proxy = new MaxEpochOfIncreasingCostProxy();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// The cast to IDisposable with a null-conditional call disposes the handle object only if
        /// one exists.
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
            /// Forwarded to the native getter and setter without conversion, since both sides use a
            /// 64-bit value.
            /// </summary>
            public long MaxEpochOfIncreasingCost
            {
                get => 
                    NativeMethods.GetDefaultMaxEpochOfIncreasingCost();
                set => 
                    NativeMethods.SetDefaultMaxEpochOfIncreasingCost(value);
            }

            /// <summary>
            /// Plain casts convert between the signed property and the native unsigned value. In an
            /// unchecked context, setting -1 stores 4294967295, and a native value above 2147483647
            /// reads back negative; for example, 4294967295 reads as -1.
            /// </summary>
            public int BlockSize
            {
                get => 
                    ((int) NativeMethods.GetDefaultMaxEpochOfIncreasingCostBlockSize());
                set => 
                    NativeMethods.SetDefaultMaxEpochOfIncreasingCostBlockSize((uint) value);
            }
        }
    }
}
