/*
 * Proxy() reinterprets the inherited Handle as a BalancedMeanSquareErrorNativeProxy pointer; the
 * cast checks nothing, so null stays null.
 */
namespace Jaltevio.Interop.Template;

internal class BalancedMeanSquareErrorProxy : SafeProxyHandle
{
	internal unsafe global::Jaltevio.Interop.Template.BalancedMeanSquareErrorNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.BalancedMeanSquareErrorNativeProxy*)Handle; }
	public BalancedMeanSquareErrorProxy()
	{
	}
}
