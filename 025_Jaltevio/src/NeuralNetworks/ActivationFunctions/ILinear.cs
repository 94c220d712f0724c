using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
    /// <summary>
    /// Defines linear activation function.
    /// </summary>
    public interface ILinear : IActivationFunction
    {
        /// <summary>
        /// Get and set input range.
        /// </summary>
        IRangeD InputRange
        {
            // Input values in InputRange are mapped linearly onto OutputRange.
            get;
            set;
        }

        /// <summary>
        /// Get and set output range.
        /// </summary>
        IRangeD OutputRange
        {
            get;
            set;
        }
    }
}
