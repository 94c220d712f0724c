namespace Jaltevio.NeuralNetworks
{
    using global::System.Runtime.InteropServices;

    using Jaltevio.Math;
    using Jaltevio.NeuralNetworks.BackPropagation;

    /// <summary>
    /// Defines event arguments used when epoch is completed.
    /// </summary>
    public interface IEpochCompletedEventArgs
    {
        /// <summary>
        /// Get count of epoch iterations.
        /// </summary>
        long Count
        {
            // Number of epochs completed so far.
            get;
        }

        /// <summary>
        /// Determines if this epoch is the last one.
        /// </summary>
        bool IsLastEpoch
        {
            // True only on the final epoch, which is when TerminationReasons is meaningful.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Get evaluation function used for evaluation.
        /// </summary>
        IDeviationEvaluationFunction DeviationEvaluationFunctionUsed
        {
            get;
        }

        /// <summary>
        /// Get error value which is evaluated by evaluation function.
        /// </summary>
        double Deviation
        {
            get;
        }

        /// <summary>
        /// Get neural network.
        /// </summary>
        INeuralNetwork NeuralNetwork
        {
            get;
        }

        /// <summary>
        /// Get termination reasons.
        /// </summary>
        ITerminationConditionCollection TerminationReasons
        {
            // Conditions that caused learning to stop.
            get;
        }

        /// <summary>
        /// Get validation ratio value from epoch that calling event.
        /// </summary>
        double InnerLearningEngineValidationRatio
        {
            // Validation ratio of the inner engine when an optimizer raises the event.
            get;
        }
    }
}
