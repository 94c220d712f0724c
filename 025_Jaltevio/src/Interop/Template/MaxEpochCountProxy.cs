namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    /// <summary>
    /// SafeProxyHandle type for MaxEpochCount proxies; adds no members.
    /// </summary>
    internal class MaxEpochCountProxy : SafeProxyHandle
    {
    }
}
