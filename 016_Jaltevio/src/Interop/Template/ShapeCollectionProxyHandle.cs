/*
 * Typed SafeProxyHandle whose Proxy() returns the stored Handle cast to a NativeTemplateRecord03
 * pointer; ShapeCollection creates it lazily.
 */
namespace Jaltevio.Interop.Template
{
    internal class ShapeCollectionProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord03* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord03*)Handle; }
        public ShapeCollectionProxyHandle()
        {
        }
    }
}
