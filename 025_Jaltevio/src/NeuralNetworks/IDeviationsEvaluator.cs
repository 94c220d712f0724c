namespace Jaltevio.NeuralNetworks
{
    using Jaltevio.Math;

    /// <summary>
    /// Evaluate network deviations for different samples types.
    /// </summary>
    public interface IDeviationsEvaluator
    {
        /// <summary>
        /// Get neural network.
        /// </summary>
        INeuralNetwork NeuralNetwork
        {
            // Network whose outputs are scored.
            get;
        }

        /// <summary>
        /// Get assigned samples.
        /// </summary>
        object Samples
        {
            // Typed as object because samples can be either single-class or MOCA-form arrays.
            get;
        }

        /// <summary>
        /// Get deviation.
        /// </summary>
        /// <param name="deviationEvaluationFunction">Deviation evaluation function.</param>
        /// <returns>Deviation</returns>
        double GetDeviation(IDeviationEvaluationFunction deviationEvaluationFunction);

        /// <summary>
        /// Set deviation.
        /// </summary>
        /// <param name="deviation">Deviation</param>
        /// <param name="deviationEvaluationFunction">Deviation evaluation function.</param>
        void SetDeviation(double deviation, IDeviationEvaluationFunction deviationEvaluationFunction);
    }
}
