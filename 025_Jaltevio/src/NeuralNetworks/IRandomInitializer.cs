using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks
{
    /// <summary>
    /// Defines random neural network intializer.
    /// </summary>
    public interface IRandomInitializer : IInitializer
    {
        /// <summary>
        /// Get and set random generator seed.
        /// </summary>
        int Seed
        {
            // The same seed gives the same sequence of initial weights, so training runs can be
            // repeated.
            get;
            set;
        }
    }
}
