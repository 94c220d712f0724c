/*
 * Sets the direction an arrow button points: left, right, up or down.
 */
namespace Jaltevio.Windows
{
    public enum ArrowButtonDirection
    {
        abdLeft = 0,
        abdRight = 1,
        abdUp = 2,
        abdDown = 3
    }
}
