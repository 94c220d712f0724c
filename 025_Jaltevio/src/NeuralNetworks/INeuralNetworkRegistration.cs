#pragma warning disable 1634, 1691, 0067
using Jaltevio.Interop;

namespace Jaltevio.NeuralNetworks
{

/// <summary>
/// INeuralNetwork registration.
/// </summary>

internal partial class INeuralNetworkRegistration
                              : IConversionRegistration
{
}

}
