/*
 * Bit flags, combinable with OR, that adjust how translation lookups behave; None clears all.
 */
using System;

namespace Jaltevio.System.Localization
{
    [Flags()]
    public enum TranslationOptionsEnum : ushort
    {
        None = 0x0,
        toNoDefault = 0x1,
        toSearchAll = 0x2,
        toForceEnglishTranslation = 0x4,
        toNoWarning = 0x8
    }
}
