/*
 * Numbers the preset widths lw1 to lw9 from 0, with lwCustom as 5.
 */
namespace Jaltevio.Drawing
{
    public enum LineWidthEnum : ushort
    {
        lw1 = 0,
        lw2 = 1,
        lw3 = 2,
        lw5 = 3,
        lw9 = 4,
        lwCustom = 5,
    }
}
