/*
 * Gives typed access to a SafeProxyHandle: Proxy casts the stored Handle to a NativeBlock652
 * pointer without checking it.
 */
namespace Jaltevio.Interop.Template
{
    internal class PropertyChangedEventArgsHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock652* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock652*)Handle; }
        public PropertyChangedEventArgsHandle()
        {
        }
    }
}
