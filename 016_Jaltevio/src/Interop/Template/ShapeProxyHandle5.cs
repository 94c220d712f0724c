/*
 * A proxy handle that reads its Handle as a NativeInteropRecord31 pointer for the editable shape
 * peers.
 */
namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    internal class ShapeProxyHandle5 : Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio_.System.Template.NativeInteropRecord31* Proxy() { return (global::Jaltevio_.System.Template.NativeInteropRecord31*)Handle; }
    }
}
