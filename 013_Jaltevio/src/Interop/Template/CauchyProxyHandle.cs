/*
 * Holds the handle that CauchyVariogramBase.GetProxy reads back as a ProxyStruct pointer, through
 * a plain cast of Handle.
 */
namespace Jaltevio.Interop.Template
{
    internal class CauchyProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.ProxyStruct* Proxy() { return (global::Jaltevio.Interop.Template.ProxyStruct*)Handle; }
        public CauchyProxyHandle()
        {
        }
    }
}
