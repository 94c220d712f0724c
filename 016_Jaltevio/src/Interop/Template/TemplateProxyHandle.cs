/*
 * Proxy handle subtype whose Proxy method returns the stored Handle cast to a
 * NativeTemplateRecord10 pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class TemplateProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord10* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord10*)Handle; }
        public TemplateProxyHandle()
        {
        }
    }
}
