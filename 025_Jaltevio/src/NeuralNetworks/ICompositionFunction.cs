namespace Jaltevio.NeuralNetworks
{
    /// <summary>
    /// Defines composition function.
    /// </summary>
    public interface ICompositionFunction
    {
        /// <summary>
        /// Get value of composition function.
        /// </summary>
        /// <param name="values">Vector of values to be composit</param>
        /// <param name="weights">Weight vector</param>
        /// <returns>Composition value</returns>
        double Value(double[] values, double[] weights);
    }
}
