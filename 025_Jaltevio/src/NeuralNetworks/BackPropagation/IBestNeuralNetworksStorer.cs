namespace Jaltevio.NeuralNetworks.BackPropagation
{
    using Jaltevio.Math;
    using Jaltevio.System.Collections.Generic;

    /// <summary>
    /// Storer of multiple best neural networks of same type.
    /// </summary>
    public interface IBestNeuralNetworksStorer
    {
        /// <summary>
        /// Get best neural network instance.
        /// </summary>
        /// <param name="bestNeuralNetwork">Get best neural network.</param>
        /// <param name="deviationEvaluationFunction">Deviation evaluation function.</param>
        /// <param name="bestDeviation">Get best deviation.</param>
        /// <param name="bestEpoch">Get best epoch.</param>
        void BestNeuralNetwork(IDeviationEvaluationFunction deviationEvaluationFunction, out INeuralNetwork bestNeuralNetwork, out int bestEpoch, out double bestDeviation);

        /// <summary>
        /// Adds validation set for learning engine, in each epoch call SetBestNeuralNetworks, this method updates deviataions.
        /// </summary>
        /// <param name="deviationsEvaluator">Class object that can return deviations for each validation set.</param>
        /// <param name="validationSet">Validation set.</param>
        /// <param name="epoch">Learning epoch.</param>
        void SetBestNeuralNetworks(IDeviationsEvaluator deviationsEvaluator, Pair<Pair<double[], int[]>, int >[] validationSet, int epoch);

        /// <summary>
        /// Adds validation set for learning engine, in each epoch call SetBestNeuralNetworks, this method updates deviataions.
        /// </summary>
        /// <param name="deviationsEvaluator">Class object that can return deviations for each validation set.</param>
        /// <param name="validationSet">Validation set.</param>
        /// <param name="epoch">Learning epoch.</param>
        void SetBestNeuralNetworks(IDeviationsEvaluator deviationsEvaluator, Pair<Pair<double[], double[][]>, int >[] validationSet, int epoch);
    }
}
