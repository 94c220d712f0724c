using System;
using System.Runtime.InteropServices;

using Jaltevio.Math.Classification;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.NeuralNetworks.Classification
{

    /// <summary>
    /// Defines NeuralNetworkClassifierGeneratorEventArgs events.
    /// </summary>
    public interface INeuralNetworkClassifierGeneratorEventArgs
    {
        /// <summary>
        /// Get learning epoch.
        /// </summary>
        int StepCount
        {
            // Learning step at the time of the event.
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
        /// Get event type.
        /// </summary>
        NeuralNetworkClassifierGeneratorEventTypeEnum NeuralNetworkClassifierGeneratorEventType
        {
            get;
        }

        /// <summary>
        /// Get last classifer version.
        /// </summary>
        Jaltevio.Math.Classification.IClassifier Classifier
        {
            get;
        }
    }
}
