namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle for the collection's native proxy.
    /// </summary>
    internal class DeviceFacetCollectionHandle : SafeProxyHandle
    {
    }
}
