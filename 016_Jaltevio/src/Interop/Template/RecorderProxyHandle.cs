namespace Jaltevio.Interop.Template
{
    using global::Jaltevio.Interop;

    /// <summary>
    /// Distinct handle type for recorder proxies. All release behaviour comes from SafeProxyHandle.
    /// </summary>
    internal class RecorderProxyHandle : SafeProxyHandle
    {
        public RecorderProxyHandle()
        {
        }
    }
}
