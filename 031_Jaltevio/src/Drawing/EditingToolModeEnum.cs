/*
 * Lists the three editing tool modes: select, draw and erase.
 */
namespace Jaltevio.Drawing
{
    public enum EditingToolModeEnum
    {
        etmSelect = 0,
        etmDraw = 1,
        etmErase = 2
    }
}
