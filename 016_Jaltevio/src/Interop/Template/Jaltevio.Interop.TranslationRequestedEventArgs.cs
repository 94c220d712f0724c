using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy object to interface with native object
    /// </summary>
    internal class TranslationRequestedEventArgsHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock612* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock612*)Handle; }
    }
}
