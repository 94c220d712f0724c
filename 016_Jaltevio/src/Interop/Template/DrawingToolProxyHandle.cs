/*
 * Typed SafeProxyHandle whose Proxy() returns the stored Handle cast to a NativeInteropRecord05
 * pointer; DrawingTool creates it lazily.
 */
namespace Jaltevio.Interop.Template
{
    internal class DrawingToolProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord05* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord05*)Handle; }
        public DrawingToolProxyHandle()
        {
        }
    }
}
