/*
 * Combined mouse and keyboard event codes, where 0x1–0xA match MouseEventTypeEnum and 0xB–0xD
 * match KeyEventTypeEnum, so numeric casts between them line up.
 */
namespace Jaltevio.Windows
{
    public enum InputEventTypeEnum : ushort
    {
        ietMouseClick = 0x1,
        ietMouseDoubleClick = 0x2,
        ietMouseDown = 0x3,
        ietMouseUp = 0x4,
        ietMouseWheelUp = 0x5,
        ietMouseWheelDown = 0x6,
        ietMouseEnter = 0x7,
        ietMouseLeave = 0x8,
        ietMouseMove = 0x9,
        ietMouseHover = 0xA,
        ietKeyDown = 0xB,
        ietKeyUp = 0xC,
        ietKeyPress = 0xD,
        /// <summary>
        /// ietKeyword (0xE) has no counterpart in either narrower enum.
        /// </summary>
        ietKeyword = 0xE
    }

}
