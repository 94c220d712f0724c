/*
 * SafeProxyHandle subclass whose Proxy returns the stored handle as a NativeBlock082 pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class TileHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock082* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock082*)Handle; }
    }
}
