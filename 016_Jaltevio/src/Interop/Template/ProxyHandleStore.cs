/*
 * Wraps a proxy handle and exposes its raw handle value cast to a PageHeader pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class ProxyHandleStore : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.PageHeader* Proxy() { return (global::Jaltevio.Interop.Template.PageHeader*)Handle; }
        public ProxyHandleStore()
        {
        }
    }
}
