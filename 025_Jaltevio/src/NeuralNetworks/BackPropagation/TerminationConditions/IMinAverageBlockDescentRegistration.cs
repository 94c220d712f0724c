namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
    using Jaltevio.Interop;

    /// <summary>
    /// Registration marker for the IMinAverageBlockDescent interface; declares no members.
    /// </summary>
    internal class IMinAverageBlockDescentRegistration : IConversionRegistration
    {
    }
}
