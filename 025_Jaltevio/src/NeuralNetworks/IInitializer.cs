namespace Jaltevio.NeuralNetworks
{
    using Jaltevio.Math;

    /// <summary>
    /// Defines neural network intializer.
    /// </summary>
    public interface IInitializer
    {
        /// <summary>
        /// Get and set minimum value of weights.
        /// </summary>
        double Minimum
        {
            // Lower bound of generated weights; it should not exceed Maximum.
            get;
            set;
        }

        /// <summary>
        /// Get and set maximum value of weights.
        /// </summary>
        double Maximum
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize weight.
        /// </summary>
        /// <param name="weight">Weight</param>
        void Initialize(ref double weight);

        /// <summary>
        /// Initialize network, layer, neuron.
        /// </summary>
        /// <param name="object">Neural network object</param>
        void Initialize(object @object);
    }
}
