using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Defines deviation evaluation function termination condition.
    /// </summary>
    public interface IDeviationEvaluationFunctionTerminationCondition : ITerminationCondition
    {
        /// <summary>
        /// Get and set deviation evaluation function.
        /// </summary>
        IDeviationEvaluationFunction DeviationEvaluationFunction
        {
            // Function whose deviation the condition watches.
            get;
            set;
        }
    }
}
