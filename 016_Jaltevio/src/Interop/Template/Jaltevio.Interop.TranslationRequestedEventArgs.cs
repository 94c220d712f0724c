using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy object to interface with native object
    /// </summary>
    internal class TranslationRequestedEventArgsHandle : SafeProxyHandle
    {
    }
}
