/*
 * A proxy handle that reads its Handle as a NativeInteropRecord34 pointer for the text peers.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class TextProxyHandle : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio_.System.Template.NativeInteropRecord34* Proxy() { return (global::Jaltevio_.System.Template.NativeInteropRecord34*)Handle; }
    }
}
