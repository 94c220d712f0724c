/*
 * Safe proxy handle whose Proxy method reinterprets the stored Handle as a NativeTemplateRecord23
 * pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class DefaultProxyHandle3 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord23* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord23*)Handle; }
        public DefaultProxyHandle3()
        {
        }
    }
}
