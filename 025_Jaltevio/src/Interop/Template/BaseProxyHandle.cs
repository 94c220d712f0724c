/*
 * Typed SafeProxyHandle; its Proxy() reinterprets the inherited Handle as a NativeBaseProxy
 * pointer with no check.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
	internal class BaseProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBaseProxy* Proxy() { return (global::Jaltevio.Interop.Template.NativeBaseProxy*)Handle; }
	}
}
