/*
 * Classifies a plane as XY, XZ, YZ, or any other orientation.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using Fireball.Windows.Forms;
using Fireball.Windows.Forms.EditTextbox;

namespace Jaltevio.Images.ThreeD
{
    internal enum PlaneOrientationEnum
    {
        poXY = 0,
        poXZ = 1,
        poYZ = 2,
        poOther = 3
    }
}
