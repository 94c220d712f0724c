namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    /// <summary>
    /// Termination condition that stops learning if average block cost is increasing.
    /// </summary>
    public interface IMaxEpochOfIncreasingCost : IDeviationEvaluationFunctionTerminationCondition
    {
        /// <summary>
        /// Get and set maximum epoch of increasing cost.
        /// </summary>
        long MaximumEpochOfIncreasingCost
        {
            // Stops after this many epochs of rising cost.
            get;
            set;
        }

        /// <summary>
        /// Get and set block size.
        /// </summary>
        int BlockSize
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set block count.
        /// </summary>
        int BlockCount
        {
            // Read-only; derived by the implementation.
            get;
        }
    }
}
