/*
 * A SafeProxyHandle subtype; Proxy() returns the inherited Handle cast to GeneratorNativeProxy*,
 * so a null Handle returns null.
 */
using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template;

internal class GeneratorProxyHandle2 : SafeProxyHandle
{
    internal unsafe global::Jaltevio.Interop.Template.GeneratorNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.GeneratorNativeProxy*)Handle; }
	public GeneratorProxyHandle2()
	{
	}
}
