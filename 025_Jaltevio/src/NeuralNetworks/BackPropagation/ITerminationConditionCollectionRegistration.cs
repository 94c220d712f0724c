/*
 * An internal class with no members of its own, whose only content is implementing
 * IConversionRegistration.
 */
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    using Jaltevio.Interop;

    internal class ITerminationConditionCollectionRegistration : IConversionRegistration
    {
    }
}
