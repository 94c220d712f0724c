namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    /// <summary>
    /// SafeProxyHandle type for native event argument proxies; adds no members.
    /// </summary>
    internal class EventArgsProxy : SafeProxyHandle
    {
    }
}
