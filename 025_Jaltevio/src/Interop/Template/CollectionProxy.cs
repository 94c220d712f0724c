/*
 * Wraps SafeProxyHandle's Handle and returns it cast to a CollectionNativeProxy pointer for native
 * calls.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class CollectionProxy : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.CollectionNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.CollectionNativeProxy*)Handle; }
    }
}
