/*
 * Wraps a SafeProxyHandle whose Proxy method reads back Handle as a NativeInteropRecord13 pointer,
 * with no check of its own.
 */
namespace Jaltevio.Interop.Template
{
    internal partial class ShapeProxyHandle7 : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord13* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord13*)Handle; }
        public ShapeProxyHandle7()
        {
        }
    }
}
