namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    /// <summary>
    /// SafeProxyHandle type for MaxEpochOfIncreasingCost proxies; adds no members.
    /// </summary>
    internal class MaxEpochOfIncreasingCostProxy : SafeProxyHandle
    {
    }
}
