namespace Jaltevio.NeuralNetworks
{
    using global::System.Collections.Generic;
    using global::System.Reflection;

    /// <summary>
    /// Defines neural network layer.
    /// </summary>
    [DefaultMember("Item")]
    public interface INeuronLayer : IList<INeuron>
    {
        /// <summary>
        /// Get neural network.
        /// </summary>
        INeuralNetwork NeuralNetwork
        {
            // Back reference to the network that owns the layer.
            get;
        }

        /// <summary>
        /// Get and set composition function.
        /// </summary>
        ICompositionFunction CompositionFunction
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set activation function.
        /// </summary>
        IActivationFunction ActivationFunction
        {
            get;
            set;
        }

        /// <summary>
        /// Get layer outputs.
        /// </summary>
        void Eval(double[] inputs, out double[] outputs);

        /// <summary>
        /// Get layer outputs.
        /// </summary>
        /// <returns>Outputs</returns>
        double[] Eval(double[] inputs);
    }
}
