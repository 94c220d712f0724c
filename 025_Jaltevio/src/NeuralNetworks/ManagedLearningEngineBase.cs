/*
 * Provides the same learning-engine surface as LearningEngineBase2 but is built on
 * ProxyContainerBase. That surface covers the trained network, the sample-splitting settings, and
 * the EpochCompleted and EpochsCompleted events, each with its own delegate field and add and
 * remove accessors that lock on the instance. The internal On... methods raise the events with
 * this engine as sender. Disposal clears the handle here, and ProxyContainerBase.Dispose(true)
 * then clears it a second time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.NeuralNetworks.BackPropagation;

namespace Jaltevio.NeuralNetworks
{
    public abstract partial class ManagedLearningEngineBase : ProxyContainerBase, ILearningEngine
    {
        /// <summary>
        /// Combined EpochCompleted handlers; it is null until the first subscription.
        /// </summary>
        private EpochCompletedEventHandler m_epochCompleted;

        /// <summary>
        /// Combined EpochsCompleted handlers, kept apart from m_epochCompleted although both share
        /// a delegate type.
        /// </summary>
        private EpochCompletedEventHandler m_epochsCompleted;

        public virtual INeuralNetwork NeuralNetwork { get; set; }

        public virtual event EpochCompletedEventHandler EpochCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // MethodImplOptions.Synchronized locks on this instance, so concurrent add and
                // remove calls cannot lose each other's updates.
                m_epochCompleted = (EpochCompletedEventHandler) Delegate.Combine(m_epochCompleted, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_epochCompleted = (EpochCompletedEventHandler) Delegate.Remove(m_epochCompleted, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_EpochCompleted(object value0, IEpochCompletedEventArgs value1)
        {
            // The local copy keeps the null check and the invoke consistent if another thread
            // unsubscribes the last handler between them.
            var eventListener = m_epochCompleted;
            if (eventListener != null)
                eventListener(value0, value1);
        }

        public virtual event EpochCompletedEventHandler EpochsCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_epochsCompleted = (EpochCompletedEventHandler) Delegate.Combine(m_epochsCompleted, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_epochsCompleted = (EpochCompletedEventHandler) Delegate.Remove(m_epochsCompleted, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_EpochsCompleted(object value0, IEpochCompletedEventArgs value1)
        {
            // Handlers are called synchronously; an exception from one reaches the caller of
            // OnEpochsCompleted and skips the remaining handlers.
            var eventListener = m_epochsCompleted;
            if (eventListener != null)
                eventListener(value0, value1);
        }

        /// <summary>
        /// Stored as given; no validation of the ratio happens in this class.
        /// </summary>
        public virtual double ValidationRatio { get; set; }

        public virtual bool SplitSamples { get; set; }

        public virtual BalanceLearnSamplesModeEnum BalanceLearnSamplesMode { get; set; }

        /// <summary>
        /// ProxyHandle is created lazily by ProxyContainerBase, so this store always has a handle
        /// object to write to.
        /// </summary>
        private unsafe void DisposeProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        internal void OnEpochCompleted(IEpochCompletedEventArgs e)
        {
            raise_EpochCompleted(this, e);
        }

        internal void OnEpochsCompleted(IEpochCompletedEventArgs e)
        {
            raise_EpochsCompleted(this, e);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path runs DisposeProxy; the finally makes sure ProxyContainerBase
            // gets Dispose(true) even if that step throws.
            if (disposing)
                try
                {
                    DisposeProxy();
                }
                finally
                {
                    base.Dispose(true);
                }
            else
                base.Dispose(false);
        }
    }
}
