/*
 * A SafeProxyHandle whose Proxy() casts the inherited Handle straight to an ErrorRateNativeProxy
 * pointer, without checks.
 */
using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template;

internal class ErrorRateProxy : SafeProxyHandle
{
	internal unsafe global::Jaltevio.Interop.Template.ErrorRateNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.ErrorRateNativeProxy*)Handle; }
	public ErrorRateProxy()
	{
	}
}
