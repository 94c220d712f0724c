// SafeProxyHandle<T>::Proxy() of the capture device wrappers: the handle's native pointer, read
// as the proxy type of the wrapper that holds it.
namespace Jaltevio.Interop.Template
{
	internal partial class CameraProxy
	{
		internal unsafe global::Jaltevio.Interop.NativeInteropRecord01* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord01*)Handle; }
	}

	internal partial class VideoCameraProxy
	{
		internal unsafe global::Jaltevio.Interop.NativeInteropRecord35* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord35*)Handle; }
	}

	internal partial class VideoPlayerProxy
	{
		internal unsafe global::Jaltevio.Interop.NativeInteropRecord36* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord36*)Handle; }
	}
}
