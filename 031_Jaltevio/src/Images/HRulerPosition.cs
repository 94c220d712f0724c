/*
 * Positions for the horizontal and vertical rulers, where zero in either enum means no ruler.
 */
using System.Windows.Forms;
using Jaltevio.Drawing;

namespace Jaltevio.Images
{
    public enum HRulerPositionEnum
    {
        hrpNone = 0,
        hrpTop = 1,
        hrpBottom = 2
    }

    public enum VRulerPositionEnum
    {
        vrpNone = 0,
        vrpLeft = 1,
        vrpRight = 2
    }
}
