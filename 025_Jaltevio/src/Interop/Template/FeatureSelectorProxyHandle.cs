/*
 * SafeProxyHandle whose Proxy() casts the inherited Handle to a NativeFeatureSelectorProxy
 * pointer, with no null check.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
	internal class FeatureSelectorProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeFeatureSelectorProxy* Proxy() { return (global::Jaltevio.Interop.Template.NativeFeatureSelectorProxy*)Handle; }
	}
}
