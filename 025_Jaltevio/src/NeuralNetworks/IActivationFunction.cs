namespace Jaltevio.NeuralNetworks
{
    using global::System;

    using Jaltevio.Math;

    /// <summary>
    /// Defines activation function.
    /// </summary>
    public interface IActivationFunction
    {
        /// <summary>
        /// Get activation function.
        /// </summary>
        /// <param name="value">Input value</param>
        /// <returns>Output value</returns>
        double Value(double value);

        /// <summary>
        /// Get derivation of activation function.
        /// </summary>
        /// <param name="value">Input value</param>
        /// <returns>Output value</returns>
        double Derived(double value);

        /// <summary>
        /// Get activation function range.
        /// </summary>
        IRangeD Range
        {
            // Output range of the function; it should bound the values returned by Value.
            get;
        }
    }
}
