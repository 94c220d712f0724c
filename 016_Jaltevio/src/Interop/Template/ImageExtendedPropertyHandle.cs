/*
 * SafeProxyHandle subclass whose Proxy returns the stored handle as a NativeInteropRecord08
 * pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class ImageExtendedPropertyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord08* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord08*)Handle; }
    }
}
