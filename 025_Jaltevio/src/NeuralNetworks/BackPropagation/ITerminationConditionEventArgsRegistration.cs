/*
 * Declares an empty internal class that does nothing beyond implementing IConversionRegistration.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    using Jaltevio.Interop;

    internal class ITerminationConditionEventArgsRegistration : IConversionRegistration
    {
    }
}
