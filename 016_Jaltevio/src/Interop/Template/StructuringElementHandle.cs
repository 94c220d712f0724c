/*
 * Typed handle whose Proxy method returns the raw native pointer cast to NativeTemplateRecord05.
 */
namespace Jaltevio.Interop.Template
{
    internal class StructuringElementHandle : Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord05* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord05*)Handle; }
    }
}
