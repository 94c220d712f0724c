/*
 * Turns SafeProxyHandle's Handle into a MaxEpochCountSinceMinCostNativeProxy pointer for callers
 * passing it to native code.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class MaxEpochCountSinceMinCostProxy : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.MaxEpochCountSinceMinCostNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.MaxEpochCountSinceMinCostNativeProxy*)Handle; }
    }
}
