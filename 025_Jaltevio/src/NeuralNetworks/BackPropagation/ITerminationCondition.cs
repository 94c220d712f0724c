namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Termination condition for back-propagation based algorithms. 
    /// </summary>
    public interface ITerminationCondition
    {
        /// <summary>
        /// Get and set termination condition events sender.
        /// </summary>
        ITerminationConditionEvents TerminationConditionEventsSender
        {
            // Source of the events the condition subscribes to.
            get;
            set;
        }
    }
}
