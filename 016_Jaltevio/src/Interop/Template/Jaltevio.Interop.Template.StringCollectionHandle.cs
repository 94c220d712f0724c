/*
 * Gives typed access to a SafeProxyHandle: Proxy casts the stored Handle to a
 * NativeTemplateRecord45 pointer without any checks.
 */
namespace Jaltevio.Interop.Template
{
    internal class StringCollectionHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord45* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord45*)Handle; }
        public StringCollectionHandle()
        {
        }
    }
}
