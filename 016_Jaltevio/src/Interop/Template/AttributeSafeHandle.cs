/*
 * Typed handle whose Proxy method reinterprets the stored Handle as a NativeTemplateRecord01
 * pointer for Attribute's native calls.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    internal class AttributeSafeHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord01* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord01*)Handle; }
        public AttributeSafeHandle()
        {
        }
    }
}
