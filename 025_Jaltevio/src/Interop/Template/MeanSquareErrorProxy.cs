/*
 * Proxy() gives the inherited Handle as a MeanSquareErrorNativeProxy pointer; the cast itself
 * checks nothing.
 */
namespace Jaltevio.Interop.Template;

internal class MeanSquareErrorProxy : SafeProxyHandle
{
	internal unsafe global::Jaltevio.Interop.Template.MeanSquareErrorNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.MeanSquareErrorNativeProxy*)Handle; }
	public MeanSquareErrorProxy()
	{
	}
}
