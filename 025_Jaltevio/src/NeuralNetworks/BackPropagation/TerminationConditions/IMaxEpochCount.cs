namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    /// <summary>
    /// Termination condition for maximum epoch count.
    /// </summary>
    public interface IMaxEpochCount : ITerminationCondition
    {
        /// <summary>
        /// Get and set maximum epoch count.
        /// </summary>
        long MaximumEpochCount
        {
            // Learning stops once this many epochs are done.
            get;
            set;
        }
    }
}
