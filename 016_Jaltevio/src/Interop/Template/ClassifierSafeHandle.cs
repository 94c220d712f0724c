/*
 * Typed handle whose Proxy method reinterprets the stored Handle as a NativeBlock142 pointer, used
 * by ClassifierGenerator for its native calls.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
    internal class ClassifierSafeHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock142* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock142*)Handle; }
        public ClassifierSafeHandle()
        {
        }
    }
}
