/*
 * Holds a unit's native proxy. Proxy() reads the stored Handle back as a TokenState pointer.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class UnitProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.TokenState* Proxy() { return (global::Jaltevio.Interop.Template.TokenState*)Handle; }
        public UnitProxyHandle()
        {
        }
    }
}
