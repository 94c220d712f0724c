/*
 * SafeProxyHandle subclass whose Proxy returns the stored handle as a NativeBlock160 pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class MultiResolutionImageAccessHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Images.NativeBlock160* Proxy() { return (global::Jaltevio.Images.NativeBlock160*)Handle; }
    }
}
