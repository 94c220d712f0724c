namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    /// <summary>
    /// Termination condition for termination learning if maximum epoch count is smaller then this condition.
    /// </summary>
    public interface IMaxEpochCountSinceMinCost : IDeviationEvaluationFunctionTerminationCondition
    {
        /// <summary>
        /// Get and set maximum epoch count since minimum cost.
        /// </summary>
        long MaximumEpochCountSinceMinCost
        {
            // Stops when this many epochs pass without improving the minimum cost.
            get;
            set;
        }
    }
}
