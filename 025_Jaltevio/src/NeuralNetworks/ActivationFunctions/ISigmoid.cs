using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
    /// <summary>
    /// Defines sigmoid activation function.
    /// </summary>
    public interface ISigmoid : IActivationFunction, IFastDerived
    {
        /// <summary>
        /// Get and set alfa.
        /// </summary>
        double Alpha
        {
            // Scaling factor of the sigmoid curve.
            get;
            set;
        }
    }
}
