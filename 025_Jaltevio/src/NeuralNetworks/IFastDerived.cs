namespace Jaltevio.NeuralNetworks
{
    /// <summary>
    /// Defines functions for fast derivation.
    /// </summary>
    public interface IFastDerived
    {
        /// <summary>
        /// Do fast derivation.
        /// </summary>
        /// <param name="functionValue">Activation function value.</param>
        /// <returns>Derivation value.</returns>
        double FastDerived(double functionValue);
    }
}
