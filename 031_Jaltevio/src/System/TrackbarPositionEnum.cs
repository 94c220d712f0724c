/*
 * Places a trackbar on either the left or the right side.
 */
namespace Jaltevio.System
{
    public enum TrackbarPositionEnum
    {
        tpLeft = 0,
        tpRight = 1
    }
}
