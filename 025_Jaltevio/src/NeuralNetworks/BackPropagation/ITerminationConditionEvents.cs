namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Defines interface for registering TerminationCondition_Events().
    /// </summary>
    public interface ITerminationConditionEvents
    {
        /// <summary>
        /// Event is raised whenever new BestNeuralNetwork is set.
        /// </summary>
        event TerminationConditionEventHandler TerminationConditionEvents;
    }
}
