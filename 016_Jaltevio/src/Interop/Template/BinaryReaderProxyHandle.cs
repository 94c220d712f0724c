namespace Jaltevio.Interop.Template
{
    using global::Jaltevio.Interop;

    /// <summary>
    /// Distinct handle type for the binary reader's proxy. Release behaviour comes from
    /// SafeProxyHandle.
    /// </summary>
    internal class BinaryReaderProxyHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock672* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock672*)Handle; }
        public BinaryReaderProxyHandle()
        {
        }
    }
}
