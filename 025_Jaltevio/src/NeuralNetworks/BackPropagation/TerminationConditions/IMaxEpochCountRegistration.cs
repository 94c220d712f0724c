namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using Jaltevio.Interop;

    /// <summary>
    /// Registration marker for the IMaxEpochCount interface; declares no members.
    /// </summary>
    internal class IMaxEpochCountRegistration : IConversionRegistration
    {
    }
}
