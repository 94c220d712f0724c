/*
 * ExponentialProxyHandle exposes its raw Handle as an ExponentialProxy pointer, cast without any
 * check.
 */
namespace Jaltevio.Interop.Template
{
	internal class ExponentialProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.ExponentialProxy* Proxy() { return (global::Jaltevio.Interop.Template.ExponentialProxy*)Handle; }
	}
}
