/*
 * Wraps a SafeProxyHandle whose Proxy method reads back Handle as a NativeTemplateRecord19
 * pointer, the kind ShapeSetCollection's constructor stores there.
 */
namespace Jaltevio.Interop.Template
{
    internal partial class ShapeSetProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord19* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord19*)Handle; }
        public ShapeSetProxyHandle()
        {
        }
    }
}
