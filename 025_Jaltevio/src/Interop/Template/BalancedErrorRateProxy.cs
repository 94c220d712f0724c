/*
 * Typed view of a SafeProxyHandle: Proxy() casts the inherited Handle to a
 * BalancedErrorRateNativeProxy pointer, with no check.
 */
namespace Jaltevio.Interop.Template;

internal class BalancedErrorRateProxy : SafeProxyHandle
{
	internal unsafe global::Jaltevio.Interop.Template.BalancedErrorRateNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.BalancedErrorRateNativeProxy*)Handle; }
	public BalancedErrorRateProxy()
	{
	}
}
