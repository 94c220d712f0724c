/*
 * SafeProxyHandle subclass whose Proxy returns the stored handle as a NativeBlock116 pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class RangeEstimatorHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock116* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock116*)Handle; }
    }
}
