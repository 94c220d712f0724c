namespace Jaltevio.Interop.Template
{
    using global::Jaltevio.Interop;

    /// <summary>
    /// Distinct handle type for writer proxies. Release behaviour comes from SafeProxyHandle.
    /// </summary>
    internal class WriterProxyHandle : SafeProxyHandle
    {
        public WriterProxyHandle()
        {
        }
    }
}
