#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
	// Type
	// Jaltevio.Interop.Template.VideoCameraProxy
	internal partial class VideoCameraProxy : global::Jaltevio.Interop.SafeProxyHandle
	{
	}
}

#pragma warning restore 1591
