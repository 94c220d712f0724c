#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
	// Type
	// Jaltevio.Interop.Template.CollectionHandle
	internal partial class CollectionHandle : global::Jaltevio.Interop.SafeProxyHandle
	{
	}
}

#pragma warning restore 1591
