using System.Collections.Generic;

namespace Jaltevio.System.Localization;

/// <summary>
/// The translation itself: the TranslationRequested handlers (the libraries' resources) are asked
/// in turn, and the texts that none translates are kept as missing translations.
/// </summary>
public partial class Translator
{
    private List<string> m_missingTranslations = new List<string>();

    /// <summary>
    /// Returns the translation of the text. When no handler translates it, its default text is
    /// returned (the text after its "ds." mark, as "About" of "AboutBox.ds.About", else the text
    /// itself), or null with toNoDefault.
    /// </summary>
    public virtual string LocalizedString(string text, TranslationOptionsEnum options)
    {
        if (text == null || IsTranslationNeeded(text, options) == 0)
        {
            return text;
        }
        TranslationRequestedEventArgs e = new TranslationRequestedEventArgs(text);
        raise_TranslationRequested(this, e);
        if (e.Translated)
        {
            return e.Translation;
        }
        if ((options & TranslationOptionsEnum.toNoWarning) == 0 && !m_missingTranslations.Contains(text))
        {
            m_missingTranslations.Add(text);
        }
        if ((options & TranslationOptionsEnum.toNoDefault) != 0)
        {
            return null;
        }
        int defaultText = ("." + text).IndexOf(".ds.", global::System.StringComparison.Ordinal);
        return defaultText < 0 ? text : text.Substring(defaultText + 3);
    }

    /// <summary>
    /// The texts that found no translation, in the order they were first asked for.
    /// </summary>
    public virtual string[] MissingTranslations
    {
        get
        {
            return m_missingTranslations.ToArray();
        }
    }
}
