using Jaltevio.Interop;
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy object to interface with native object
    /// </summary>
    internal class CollectionEventArgsHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock452* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock452*)Handle; }
    }
}
