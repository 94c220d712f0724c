namespace Jaltevio.NeuralNetworks
{
    using global::System;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Single layer neural network optimizer.
    /// </summary>
    public interface ISingleValroRexworkOptimizer : INetworkOptimizer
    {
        /// <summary>
        /// Get and set whether to stop if evaluation is increased.
        /// </summary>
        bool StopIfEvaluationIncrease
        {
            // When true, the search stops as soon as a larger network scores worse.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set minimum neuron count.
        /// </summary>
        int MinNeurons
        {
            // Neuron counts from MinNeurons to MaxNeurons are tried; keep MinNeurons at or below
            // MaxNeurons.
            get;
            set;
        }

        /// <summary>
        /// Get and set maximum neuron count.
        /// </summary>
        int MaxNeurons
        {
            get;
            set;
        }
    }
}
