namespace Jaltevio.Interop.Template
{
    using Jaltevio.Interop;

    /// <summary>
    /// SafeProxyHandle type for MinAverageBlockDescent proxies; adds no members.
    /// </summary>
    internal class MinAverageBlockDescentProxy : SafeProxyHandle
    {
    }
}
