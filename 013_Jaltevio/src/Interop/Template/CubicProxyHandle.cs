/*
 * Holds the handle that CubicVariogramBase.GetProxy reads back as a CubicProxyStruct pointer,
 * through a plain cast of Handle.
 */
namespace Jaltevio.Interop.Template
{
    internal class CubicProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.CubicProxyStruct* Proxy() { return (global::Jaltevio.Interop.Template.CubicProxyStruct*)Handle; }
        public CubicProxyHandle()
        {
        }
    }
}
