using System;
using System.Runtime.InteropServices;

namespace Jaltevio.Math.Classification
{

    /// <summary>
    /// Defines arguments for multiple one-against-all clasifier generator events.
    /// </summary>
    public interface IMOCAGeneratorEventArgs
    {
        /// <summary>
        /// Get learning epoch.
        /// </summary>
        int StepCount
        {
            // Counts learning steps of the inner classifiers.
            get;
        }

        /// <summary>
        /// Get and set if event processing should be stoped.
        /// </summary>
        bool IsLastEpoch
        {
            // Read-only here, so handlers cannot stop processing through it.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Get evaluation function deviation value.
        /// </summary>
        double Deviation
        {
            get;
        }

        /// <summary>
        /// Get classes.
        /// </summary>
        ValueType Classes
        {
            // Boxed value identifying the classes of the inner classifier; its concrete type is
            // set by the implementation.
            get;
        }

        /// <summary>
        /// Get event type.
        /// </summary>
        MOCAGeneratorEventTypeEnum MOCAGeneratorEventType
        {
            get;
        }

        /// <summary>
        /// Get last classifer version.
        /// </summary>
        IClassifier Classifier
        {
            // Latest inner classifier at the time of the event.
            get;
        }
    }
}
