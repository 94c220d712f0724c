/*
 * GaussianProxyHandle casts its raw Handle to a GaussianProxy pointer, unchecked.
 */
namespace Jaltevio.Interop.Template
{
	internal class GaussianProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.GaussianProxy* Proxy() { return (global::Jaltevio.Interop.Template.GaussianProxy*)Handle; }
	}
}
