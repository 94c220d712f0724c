namespace Jaltevio.System.Collections
{
    /// <summary>
    /// Registration to support proxy conversion
    /// </summary>
    internal class ICollectionRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
