using System;

using Jaltevio.Math;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
    /// <summary>
    /// Defines threshold activation function.
    /// </summary>
    public interface IThreshold : IActivationFunction
    {
        /// <summary>
        /// Get and set threshold value.
        /// </summary>
        double ThresholdValue
        {
            // Inputs are compared with this value to decide the output.
            get;
            set;
        }

        /// <summary>
        /// Get and set output range.
        /// </summary>
        IRangeD Range
        {
            // Adds a setter, hiding the read-only Range of IActivationFunction.
            get;
            set;
        }
    }
}
