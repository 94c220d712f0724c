#pragma warning disable 1634, 1691, 0067
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{

/// <summary> The handle to a native neuron. </summary>
internal class NeuronHandle
                              : SafeProxyHandle
{
	internal unsafe global::Jaltevio.Interop.Template.NativeBufferL* Proxy() { return (global::Jaltevio.Interop.Template.NativeBufferL*)Handle; }
}

}
