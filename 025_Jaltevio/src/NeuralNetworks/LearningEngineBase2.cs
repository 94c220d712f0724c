/*
 * Holds the core learning-engine state on top of StorerProxyBase: the network being trained,
 * sample-splitting settings, and two separate epoch events. Each event has its own multicast
 * delegate field, and its add and remove accessors lock on the instance. The internal
 * OnEpochCompleted and OnEpochsCompleted methods raise the events with the engine as sender.
 * Disposal clears the proxy handle and then calls the base Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.NeuralNetworks.BackPropagation;

namespace Jaltevio.NeuralNetworks
{
    public abstract partial class LearningEngineBase2 : StorerProxyBase, ILearningEngine
    {
        /// <summary>
        /// Subscribers to EpochCompleted; this field is kept separate from m_epochsCompleted, so
        /// raising one event never calls handlers of the other.
        /// </summary>
        private EpochCompletedEventHandler m_epochCompleted;

        /// <summary>
        /// Subscribers to EpochsCompleted; it uses the same handler type as EpochCompleted but has
        /// its own list.
        /// </summary>
        private EpochCompletedEventHandler m_epochsCompleted;

        public virtual INeuralNetwork NeuralNetwork { get; set; }

        public virtual event EpochCompletedEventHandler EpochCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine returns a new delegate, so handlers already captured by a raise in
                // progress are not affected.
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
            // The field is read once into a local, so an unsubscribe that sets it to null cannot
            // fault the invoke below.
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

        /// <summary>
        /// Handlers run in the order they subscribed, on the calling thread; an exception thrown by
        /// one stops the later ones.
        /// </summary>
        protected virtual void raise_EpochsCompleted(object value0, IEpochCompletedEventArgs value1)
        {
            var eventListener = m_epochsCompleted;
            if (eventListener != null)
                eventListener(value0, value1);
        }

        /// <summary>
        /// A plain stored double; nothing here limits it to a range such as 0 to 1.
        /// </summary>
        public virtual double ValidationRatio { get; set; }

        public virtual bool SplitSamples { get; set; }

        public virtual BalanceLearnSamplesModeEnum BalanceLearnSamplesMode { get; set; }

        /// <summary>
        /// Clears the proxy handle's Handle; KeepAlive keeps the engine reachable until that store
        /// completes.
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
            // Clearing the handle is wrapped in try/finally so StorerProxyBase still gets
            // Dispose(true) if it throws.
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
