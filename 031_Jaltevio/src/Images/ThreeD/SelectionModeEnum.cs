/*
 * Selection is shown either as an outline or as a colour.
 */
namespace Jaltevio.Images.ThreeD
{
    public enum SelectionModeEnum : ushort
    {
        smOutline = 0,
        smColor = 1
    }
}
