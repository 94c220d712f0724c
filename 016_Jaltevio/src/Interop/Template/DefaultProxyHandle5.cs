/*
 * Wraps a proxy handle so that its raw Handle value can be read back as a PageDescriptor pointer.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
namespace Jaltevio.Interop.Template
{
	internal class DefaultProxyHandle5 : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.PageDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.PageDescriptor*)Handle; }
	}

}
