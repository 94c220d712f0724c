/*
 * Translation service contract that checks and localizes strings under option flags, lists missing
 * translations and raises an event requesting translations.
 */
namespace Jaltevio.System.Localization
{
    public interface ITranslator
    {
        int IsTranslationNeeded(string text, TranslationOptionsEnum options);
        string LocalizedString(string text, TranslationOptionsEnum options);
        bool ForceEnglishTranslation { get; set; }
        string[] MissingTranslations { get; }
        event TranslationRequestedEventHandler TranslationRequested;
    }

}
