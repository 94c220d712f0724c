/*
 * Event data carrying the source text, a settable translation and a flag marking it translated.
 */
namespace Jaltevio.System.Localization
{
    public interface ITranslationRequestedEventArgs
    {
        string Text { get; }
        string Translation { get; set; }
        bool Translated { get; set; }
    }
}
