/*
 * Defines ManagedTemplateProxyHandle, a SafeProxyHandle subclass with no members of its own, and a
 * partial conversion registration class.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    internal class ManagedTemplateProxyHandle : SafeProxyHandle
    {
    }
}

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    internal partial class IRPropGradientBackPropagationEngineRegistration : IConversionRegistration
    {
    }
}
