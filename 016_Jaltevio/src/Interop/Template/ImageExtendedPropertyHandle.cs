namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed safe handle that owns the native proxy of an ImageExtendedProperty.
    /// </summary>
    internal class ImageExtendedPropertyHandle : SafeProxyHandle
    {
    }
}
