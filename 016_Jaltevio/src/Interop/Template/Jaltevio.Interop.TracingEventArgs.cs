using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy object to interface with native object
    /// </summary>
    internal class TracingEventArgsHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock522* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock522*)Handle; }
    }
}
