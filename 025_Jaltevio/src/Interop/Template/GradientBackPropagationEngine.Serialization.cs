using Jaltevio.Interop;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    internal partial class IGradientBackPropagationEngineRegistration : IConversionRegistration
    {
    }
}
