using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Adds nothing to SafeProxyHandle.
    /// </summary>
    internal class TemplateProxyHandle : SafeProxyHandle
    {
    }
}

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    internal partial class IGradientBackPropagationEngineRegistration : IConversionRegistration
    {
    }
}
