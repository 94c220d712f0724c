namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Safe handle owning the storage order proxy.
    /// </summary>
    internal class StorageOrderHandle : SafeProxyHandle
    {
    }
}
