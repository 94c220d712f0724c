namespace Jaltevio.System.Localization
{
    /// <summary>
    /// Registration to support proxy conversion
    /// </summary>
    internal class ITranslationRequestedEventArgsRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
