namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Concrete handle store that the collection creates lazily. Its base type owns the native
    /// proxy pointer.
    /// </summary>
    internal class ProxyHandleStore : SafeProxyHandle
    {
        public ProxyHandleStore()
        {
        }
    }
}
