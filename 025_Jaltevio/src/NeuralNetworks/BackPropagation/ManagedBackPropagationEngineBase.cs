/*
 * Adds the back-propagation settings and a termination-condition event to
 * ManagedLearningEngineBase. Handlers are kept in one multicast delegate whose add and remove
 * accessors lock on the instance. OnTerminationConditionEvents raises the event with the engine as
 * sender. Dispose(true) clears the proxy handle, then runs the ManagedLearningEngineBase and
 * ProxyContainerBase disposals, each of which sets ProxyHandle.Handle to null again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public abstract class ManagedBackPropagationEngineBase : ManagedLearningEngineBase, IBackPropagationEngine
    {
        /// <summary>
        /// Combined delegate of all termination-condition subscribers; it is null when none are
        /// attached.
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
                // Delegate.Combine builds a new delegate rather than changing the old one, so a
                // raise already in progress keeps the list it captured.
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
            var eventListener = m_terminationConditionEvent;
            // Invoking through the captured local is what makes a concurrent unsubscribe unable to
            // cause a NullReferenceException here.
            if (eventListener != null)
                eventListener(value0, value1);
        }

        private unsafe void DisposeProxy()
        {
            // Reading ProxyHandle goes to ProxyContainerBase, which creates a handle if none
            // exists yet, so this store always has a target.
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
            // Only the disposing path touches managed state; the finally still forwards
            // disposing=true to the base if clearing throws.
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
