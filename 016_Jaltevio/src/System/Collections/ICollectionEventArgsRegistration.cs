namespace Jaltevio.System.Collections
{
    /// <summary>
    /// Registration to support proxy conversion
    /// </summary>
    internal class ICollectionEventArgsRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
