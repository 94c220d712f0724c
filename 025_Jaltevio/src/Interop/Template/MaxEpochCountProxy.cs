/*
 * Returns SafeProxyHandle's Handle cast to a MaxEpochCountNativeProxy pointer, the form native
 * calls take.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class MaxEpochCountProxy : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.MaxEpochCountNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.MaxEpochCountNativeProxy*)Handle; }
    }
}
