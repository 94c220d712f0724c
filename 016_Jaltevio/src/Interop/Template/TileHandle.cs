namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Safe handle owning the tile proxy.
    /// </summary>
    internal class TileHandle : SafeProxyHandle
    {
    }
}
