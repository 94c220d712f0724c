namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Safe handle owning the native access proxy.
    /// </summary>
    internal class MultiResolutionImageAccessHandle : SafeProxyHandle
    {
    }
}
