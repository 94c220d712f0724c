namespace Jaltevio.NeuralNetworks
{
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Defines neural network.
    /// </summary>
    public interface INeuralNetwork
    {
        /// <summary>
        /// Get and set weight intializer.
        /// </summary>
        IInitializer Initializer
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set input number.
        /// </summary>
        int InputCount
        {
            // Read-only; set by the implementation when the network is built.
            get;
        }

        /// <summary>
        /// Get layer count.
        /// </summary>
        int LayerCount
        {
            get;
        }

        /// <summary>
        /// Get layer iterator.
        /// </summary>
        IReadOnlyNeuronLayerIndexer Layer
        {
            get;
        }

        /// <summary>
        /// Get and set composition function.
        /// </summary>
        ICompositionFunction CompositionFunction
        {
            // Network-wide setting; layers have their own CompositionFunction and
            // ActivationFunction properties as well.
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
        /// Get if bias is enabled
        /// </summary>
        bool BiasEnabled
        {
            // Read-only; when enabled, BiasValue is used as an additional input.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Get and set bias value
        /// </summary>
        double BiasValue
        {
            get;
            set;
        }

        /// <summary>
        /// Get output.
        /// </summary>
        void Eval(double[] inputs, out double[] outputs);

        /// <summary>
        /// Get output.
        /// </summary>
        /// <returns>Output</returns>
        double[] Eval(double[] inputs);
    }
}
