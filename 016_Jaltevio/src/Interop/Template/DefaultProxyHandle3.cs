namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// The proxy-handle type held by the collection; its release behaviour comes entirely from
    /// SafeProxyHandle.
    /// </summary>
    internal class DefaultProxyHandle3 : SafeProxyHandle
    {
        public DefaultProxyHandle3()
        {
        }
    }
}
