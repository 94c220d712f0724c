/*
 * Gives typed access to a SafeProxyHandle: Proxy casts the stored Handle to a NativeBlock662
 * pointer, with no validation.
 */
namespace Jaltevio.Interop.Template
{
    internal class PropertyChangingEventArgsHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock662* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock662*)Handle; }
        public PropertyChangingEventArgsHandle()
        {
        }
    }
}
