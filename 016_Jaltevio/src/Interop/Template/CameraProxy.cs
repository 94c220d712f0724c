#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
	// Type
	// Jaltevio.Interop.Template.CameraProxy
	internal partial class CameraProxy : global::Jaltevio.Interop.SafeProxyHandle
	{
	}
}

#pragma warning restore 1591
