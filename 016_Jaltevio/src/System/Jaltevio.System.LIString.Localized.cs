namespace Jaltevio.System;

public partial class LIString
{
    /// <summary>
    /// The text shown: the translation of the value when it is localizable, else the value.
    /// </summary>
    public string LocalizedString
    {
        get
        {
            if (!m_isLocalizable)
            {
                return m_value;
            }
            return Library.LocalizedString(m_value);
        }
    }

    /// <summary>
    /// The text in the default language: the English translation of the value when it is
    /// localizable, else the value.
    /// </summary>
    public string DefaultLocalizedString
    {
        get
        {
            if (!m_isLocalizable)
            {
                return m_value;
            }
            return Library.LocalizedString(m_value, Jaltevio.System.Localization.TranslationOptionsEnum.toForceEnglishTranslation);
        }
    }
}
