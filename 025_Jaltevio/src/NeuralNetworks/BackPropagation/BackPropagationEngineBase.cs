/*
 * Adds the back-propagation settings and a termination-condition event to LearningEngineBase2.
 * Subscribers are kept in one multicast delegate field whose add and remove accessors lock on the
 * instance. OnTerminationConditionEvents is the internal entry point that raises the event with
 * this engine as sender. Disposal clears the proxy handle first and then hands off to the base
 * class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public abstract class BackPropagationEngineBase : LearningEngineBase2, IBackPropagationEngine
    {
        /// <summary>
        /// Holds every subscribed handler combined into one delegate; it is null when there are
        /// none.
        /// </summary>
        private TerminationConditionEventHandler m_terminationConditionEvent;

        public virtual bool LessOrEqual { get; set; }

        public virtual ITerminationConditionCollection TerminationConditionCollection { get; }

        public virtual IDeviationEvaluationFunction[] BestNeuralNetworksDeviationEvaluationFunctions { get; set; }

        public virtual event TerminationConditionEventHandler TerminationConditionEvents
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine with a null field simply returns value, so the first subscription needs
                // no special case; Synchronized serializes this with remove on the same instance.
                m_terminationConditionEvent = (TerminationConditionEventHandler) Delegate.Combine(m_terminationConditionEvent, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_terminationConditionEvent = (TerminationConditionEventHandler) Delegate.Remove(m_terminationConditionEvent, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_TerminationConditionEvents(object value0, ITerminationConditionEventArgs value1)
        {
            // Reading the field once into a local means a remove on another thread cannot null it
            // between the check and the call.
            var eventListener = m_terminationConditionEvent;
            if (eventListener != null)
                eventListener(value0, value1);
        }

        /// <summary>
        /// Sets the shared proxy handle's Handle to null; KeepAlive holds the engine reachable
        /// until that store is done.
        /// </summary>
        private unsafe void DisposeProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        internal void OnTerminationConditionEvents(ITerminationConditionEventArgs e)
        {
            raise_TerminationConditionEvents(this, e);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally makes base.Dispose(true) run even if clearing the handle throws; the
            // finalizer path (false) leaves the handle alone.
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
