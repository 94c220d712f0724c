namespace Jaltevio.Interop.Template
{
    using global::Jaltevio.Interop;

    /// <summary>
    /// Distinct handle type for the binary writer's proxy. Release behaviour comes from
    /// SafeProxyHandle.
    /// </summary>
    internal class BinaryWriterProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock682* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock682*)Handle; }
        public BinaryWriterProxyHandle()
        {
        }
    }
}
