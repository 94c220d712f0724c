/*
 * Typed proxy handle whose Proxy call reinterprets the inherited raw Handle as a
 * NativeTemplateRecord41 pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class DeviceFacetCollectionHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord41* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord41*)Handle; }
    }
}
