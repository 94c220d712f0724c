/*
 * Gives Device its typed native pointer: Proxy() reinterprets the stored Handle as a
 * TokenDescriptor pointer without any check.
 */
#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
	// Type
	// Jaltevio.Interop.Template.CollectionHandle
	internal partial class CollectionHandle : global::Jaltevio.Interop.SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.TokenDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.TokenDescriptor*)Handle; }
	}
}

#pragma warning restore 1591
