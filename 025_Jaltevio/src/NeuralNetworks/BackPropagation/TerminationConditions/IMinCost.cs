namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    /// <summary>
    /// Termination condition that stops learning if cost is bellow minimal cost.
    /// </summary>
    public interface IMinCost : IDeviationEvaluationFunctionTerminationCondition
    {
        /// <summary>
        /// Get and set minimal cost.
        /// </summary>
        double MinimumCost
        {
            // Stops once cost falls below this value.
            get;
            set;
        }
    }
}
