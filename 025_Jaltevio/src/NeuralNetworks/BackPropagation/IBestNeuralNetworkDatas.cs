namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Save best neural network datas.
    /// </summary>
    public interface IBestNeuralNetworkDatas
    {
        /// <summary>
        /// Get and set best neural network.
        /// </summary>
        INeuralNetwork BestNeuralNetwork
        {
            // Snapshot of the network at its best validation result.
            get;
        }

        /// <summary>
        /// Get and set deviation that was evaluated by deviation evaluation function on the validation test.
        /// </summary>
        double BestDeviation
        {
            get;
        }

        /// <summary>
        /// Get and set determines if this best neural network was evaluated on a validation test.
        /// </summary>
        long BestEpoch
        {
            // Epoch at which the best deviation was reached.
            get;
        }

        /// <summary>
        /// Get and set other deviations that was evaluated for best network.
        /// </summary>
        double[] OtherDeviations
        {
            // Deviations of the best network measured by the other evaluation functions.
            get;
            set;
        }
    }
}
