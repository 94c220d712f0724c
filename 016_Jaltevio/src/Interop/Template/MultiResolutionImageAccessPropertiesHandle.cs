namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Safe handle for the properties proxy.
    /// </summary>
    internal class MultiResolutionImageAccessPropertiesHandle : SafeProxyHandle
    {
    }
}
