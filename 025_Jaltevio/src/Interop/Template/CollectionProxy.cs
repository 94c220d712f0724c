namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    /// <summary>
    /// SafeProxyHandle type for native collection proxies; adds no members of its own.
    /// </summary>
    internal class CollectionProxy : SafeProxyHandle
    {
    }
}
