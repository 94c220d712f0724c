using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Featur selector event arguments.
    /// </summary>
    public interface IFeatureSelectorEventArgs
    {
        /// <summary>
        /// Get step count.
        /// </summary>
        int StepCount
        {
            // Counts steps of the selection process so far.
            get;
        }

        /// <summary>
        /// Get and set if then whole proces should stop.
        /// </summary>
        bool IsLastEpoch
        {
            // Read-only here, so handlers can see that the process ends but cannot stop it through
            // this property.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Get deviation.
        /// </summary>
        double Deviation
        {
            // Value from the deviation evaluation function for the current feature set.
            get;
        }

        /// <summary>
        /// Get selected features.
        /// </summary>
        bool[] Features
        {
            // One flag per feature; true marks a feature that is currently selected.
            get;
        }

        /// <summary>
        /// Get event type.
        /// </summary>
        FeatureSelectorEventTypeEnum FeatureSelectorEventType
        {
            get;
        }

        /// <summary>
        /// Get classifier.
        /// </summary>
        IClassifier Classifier
        {
            // The classifier built for the current feature set.
            get;
        }
    }
}
