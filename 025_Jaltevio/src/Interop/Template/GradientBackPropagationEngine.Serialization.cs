using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Adds nothing to SafeProxyHandle.
    /// </summary>
    internal class TemplateProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord10* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord10*)Handle; }
    }
}

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    internal partial class IGradientBackPropagationEngineRegistration : IConversionRegistration
    {
    }
}
