/*
 * Mouse event codes numbered 0x1–0xA, identical to the matching InputEventTypeEnum values, so a
 * cast converts between them.
 */
namespace Jaltevio.Windows
{
    public enum MouseEventTypeEnum : ushort
    {
        metClick = 0x1,
        metDoubleClick = 0x2,
        metDown = 0x3,
        metUp = 0x4,
        metWheelUp = 0x5,
        metWheelDown = 0x6,
        metEnter = 0x7,
        metLeave = 0x8,
        metMove = 0x9,
        metHover = 0xA
    }
}
