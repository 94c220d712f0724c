/*
 * Flags for mouse buttons in the low bits and modifier keys from bit 16 up, combinable in one
 * value.
 */
using System;

namespace Jaltevio.Windows
{
    [Flags()]
    public enum SpecialKeyEnum : uint
    {
        skNone = 0x00000000,
        skLeft = 0x00000001,
        skRight = 0x00000002,
        skMiddle = 0x00000004,
        skXButton1 = 0x00000008,
        skXButton2 = 0x00000010,
        skShift = 0x00010000,
        skControl = 0x00020000,
        skAlt = 0x00040000,
        /// <summary>
        /// skSCA is Shift | Control | Alt, since 0x10000 + 0x20000 + 0x40000 = 0x70000.
        /// </summary>
        skSCA = 0x00070000
    }
}
