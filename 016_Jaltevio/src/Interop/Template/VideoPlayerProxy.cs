#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
	// Type
	// Jaltevio.Interop.Template.VideoPlayerProxy
	internal partial class VideoPlayerProxy : global::Jaltevio.Interop.SafeProxyHandle
	{
	}
}

#pragma warning restore 1591
