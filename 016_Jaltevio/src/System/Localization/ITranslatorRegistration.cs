namespace Jaltevio.System.Localization
{
    /// <summary>
    /// Registration to support proxy conversion
    /// </summary>
    internal class ITranslatorRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
