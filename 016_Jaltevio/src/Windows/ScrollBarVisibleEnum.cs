/*
 * Scroll bar display policy, where zero, the default value, means shown when needed.
 */
namespace Jaltevio.Windows
{
    public enum ScrollBarVisibleEnum : ushort
    {
        sbvWhenNeeded = 0,
        sbvAlways = 1,
        sbvNever = 2,
    }
}
