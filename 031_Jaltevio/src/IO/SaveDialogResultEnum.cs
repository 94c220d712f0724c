/*
 * Which choice a save dialog returned: save, don't save or cancel.
 */
using System.Windows.Forms;

namespace Jaltevio.IO
{
    public enum SaveDialogResultEnum
    {
        sdrSave = 1,
        sdrDontSave = 2,
        sdrCancel = 3
    }
}
