/*
 * Wraps a native proxy handle so that its raw Handle can be read back as a PageMap pointer through
 * Proxy.
 */
namespace Jaltevio.Interop.Template
{
	using Jaltevio.Interop;

	internal class ModeProxyHandle : Jaltevio.Interop.SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.PageMap* Proxy() { return (global::Jaltevio.Interop.Template.PageMap*)Handle; }
		public ModeProxyHandle()
		{
		}
	}
}
