/*
 * SafeProxyHandle subclass whose Proxy returns the stored handle as a BlockState pointer.
 */
namespace Jaltevio.Interop.Template
{
    internal class StorageOrderHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.BlockState* Proxy() { return (global::Jaltevio.Interop.Template.BlockState*)Handle; }
    }
}
