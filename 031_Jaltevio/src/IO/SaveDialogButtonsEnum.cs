/*
 * Bit flags for a save dialog's buttons, where 1|2|4 = 7 shows all three.
 */
using System;

namespace Jaltevio.IO
{
    [Flags]
    public enum SaveDialogButtonsEnum
    {
        sdbSave = 1,
        sdbDontSave = 2,
        sdbCancel = 4
    }
}
