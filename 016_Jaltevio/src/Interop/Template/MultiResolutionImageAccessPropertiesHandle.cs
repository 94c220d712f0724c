/*
 * SafeProxyHandle subclass whose Proxy returns the stored handle cast to a NativeBlock115 pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class MultiResolutionImageAccessPropertiesHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock115* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock115*)Handle; }
    }
}
