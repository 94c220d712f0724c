namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    /// <summary>
    /// Termination condition that stops learning if average block cost is bellow minimal average block cost.
    /// </summary>
    public interface IMinAverageBlockDescent : IDeviationEvaluationFunctionTerminationCondition
    {
        /// <summary>
        /// Get and set minimal average block cost.
        /// </summary>
        double MinimumAverageBlockDescent
        {
            // Stops learning when the average per block falls below this value.
            get;
            set;
        }

        /// <summary>
        /// Get and set number of block to hold.
        /// </summary>
        int BlockCount
        {
            // Blocks kept for comparison.
            get;
            set;
        }

        /// <summary>
        /// Get and set size of block that average value is computed from.
        /// </summary>
        int BlockSize
        {
            // Epochs averaged into one block.
            get;
            set;
        }
    }
}
