/*
 * Lists the binary image editing modes: select, draw, erase and fill.
 */
using System.Windows.Forms;
using Jaltevio.Drawing;

namespace Jaltevio.Images
{
    public enum BinaryImageEditingModeEnum : ushort
    {
        biemSelect = 0,
        biemDraw = 1,
        biemErase = 2,
        biemFill = 3
    }
}
