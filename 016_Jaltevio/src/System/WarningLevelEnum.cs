/*
 * Four warning levels, from wlVerySerious at 1 to wlHarmless at 4.
 */
using System;

namespace Jaltevio.System
{
    public enum WarningLevelEnum : global::System.UInt16
    {
        wlVerySerious = 1,
        wlSerious = 2,
        wlMedium = 3,
        wlHarmless = 4
    }
}
