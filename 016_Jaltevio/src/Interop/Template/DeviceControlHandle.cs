/*
 * Wraps a proxy handle whose Proxy casts the stored raw handle to a NativeInteropRecord03 pointer.
 */
#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
    internal class DeviceControlHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord03* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord03*)Handle; }
    }
}
