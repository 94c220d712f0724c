#pragma warning disable 1634, 1691, 0067
using Jaltevio.Interop;

namespace Jaltevio.NeuralNetworks
{

/// <summary> INeuron registration. </summary>
internal partial class INeuronRegistration
                              : IConversionRegistration
{
}

}
