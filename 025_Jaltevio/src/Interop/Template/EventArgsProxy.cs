/*
 * Gives SafeProxyHandle's Handle back as an EventArgsNativeProxy pointer for use in native calls.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class EventArgsProxy : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.EventArgsNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.EventArgsNativeProxy*)Handle; }
    }
}
