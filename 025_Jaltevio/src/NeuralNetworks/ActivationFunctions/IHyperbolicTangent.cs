using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
    /// <summary>
    /// Defines hyperbolic tangent activation function.
    /// </summary>
    public interface IHyperbolicTangent : IActivationFunction
    {
        /// <summary>
        /// Get and set alpha
        /// </summary>
        double Alpha
        {
            // Scaling factor of the tanh curve.
            get;
            set;
        }
    }
}
