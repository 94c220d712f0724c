/*
 * Handler signature for translation requests, receiving the sender and the request data.
 */
namespace Jaltevio.System.Localization
{
    public delegate void TranslationRequestedEventHandler(object sender, ITranslationRequestedEventArgs e);
}
