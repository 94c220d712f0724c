namespace Jaltevio.NeuralNetworks.BackPropagation
{
    using global::System.Runtime.InteropServices;

    using Jaltevio.Math;

    /// <summary>
    /// Defines back-propagation based learning algorithm.
    /// </summary>
    public interface IBackPropagationEngine : ILearningEngine, ITerminationConditionEvents
    {
        /// <summary>
        /// Get and set that all termination conditions must be true to continue
        /// </summary>
        bool LessOrEqual
        {
            // When true, all termination conditions must hold for learning to continue.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get termination condition collection.
        /// </summary>
        ITerminationConditionCollection TerminationConditionCollection
        {
            // Conditions that are checked after each epoch.
            get;
        }

        /// <summary>
        /// Get an set deviation evaluation functions for determining the best neural networks
        /// </summary>
        IDeviationEvaluationFunction[] BestNeuralNetworksDeviationEvaluationFunctions
        {
            // One best network is kept for each of these functions.
            get;
            set;
        }
    }
}
