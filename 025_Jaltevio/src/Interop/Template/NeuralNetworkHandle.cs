#pragma warning disable 1634, 1691, 0067
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{

/// <summary> The handle to a native neural network. </summary>
internal class NeuralNetworkHandle
                              : SafeProxyHandle
{
	internal unsafe global::Jaltevio.Interop.Template.NativeBufferK* Proxy() { return (global::Jaltevio.Interop.Template.NativeBufferK*)Handle; }
}

}
