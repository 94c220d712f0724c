/*
 * Wraps a proxy handle whose Proxy casts the stored raw handle to a NativeTemplateRecord40
 * pointer.
 */
#pragma warning disable 1591

namespace Jaltevio.Interop.Template
{
    internal class DeviceCollectionHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord40* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord40*)Handle; }
    }
}
