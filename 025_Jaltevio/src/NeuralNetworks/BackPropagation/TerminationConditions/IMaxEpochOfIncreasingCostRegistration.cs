namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using Jaltevio.Interop;

    /// <summary>
    /// Registration marker for the IMaxEpochOfIncreasingCost interface; declares no members.
    /// </summary>
    internal class IMaxEpochOfIncreasingCostRegistration : IConversionRegistration
    {
    }
}
