namespace Jaltevio.NeuralNetworks
{
    /// <summary>
    /// Defines neural network neuron.
    /// </summary>
    public interface INeuron
    {
        /// <summary>
        /// Get and set input number.
        /// </summary>
        int InputCount
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set network weights.
        /// </summary>
        double[] Weights
        {
            // Should hold InputCount weights, plus one for bias when bias is enabled.
            get;
            set;
        }

        /// <summary>
        /// Get weights iterator.
        /// </summary>
        IWeightIndexer Weight
        {
            // Indexed access to single weights, alongside the whole-array Weights.
            get;
        }

        /// <summary>
        /// Get activation function.
        /// </summary>
        IActivationFunction ActivationFunction
        {
            get;
        }

        /// <summary>
        /// Get composition unction.
        /// </summary>
        ICompositionFunction CompositionFunction
        {
            get;
        }

        /// <summary>
        /// Get outputs.
        /// </summary>
        double Eval(double[] inputs, ref double composition);

        /// <summary>
        /// Get outputs.
        /// </summary>
        double Eval(double[] inputs);
    }
}
