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
}
