/*
 * Typed SafeProxyHandle whose Proxy() casts the inherited Handle to a NativeBlock132 pointer,
 * unchecked.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
	internal class ClassifierProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock132* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock132*)Handle; }
	}
}
