namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using Jaltevio.Interop;

    /// <summary>
    /// Registration marker for the IMaxEpochCountSinceMinCost interface; declares no members.
    /// </summary>
    internal class IMaxEpochCountSinceMinCostRegistration : IConversionRegistration
    {
    }
}
