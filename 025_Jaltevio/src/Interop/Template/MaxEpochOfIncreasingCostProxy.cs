/*
 * Exposes the Handle from SafeProxyHandle as a MaxEpochOfIncreasingCostNativeProxy pointer, cast
 * without any check on its value.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class MaxEpochOfIncreasingCostProxy : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.MaxEpochOfIncreasingCostNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.MaxEpochOfIncreasingCostNativeProxy*)Handle; }
    }
}
