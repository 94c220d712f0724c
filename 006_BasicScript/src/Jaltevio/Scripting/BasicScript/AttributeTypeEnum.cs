/*
 * Names attribute value kinds, from numbers and strings to 2D and 3D geometry, each pinned to a
 * fixed, non-contiguous 16-bit code.
 */
namespace Jaltevio.Scripting.BasicScript
{
    public enum AttributeTypeEnum : ushort
    {
        /// <summary>
        /// Zero, so an uninitialized or defaulted value reads as atUnknown.
        /// </summary>
        atUnknown = 0,
        atInt32 = 4,
        atFloat = 5,
        atString = 6,
        atDouble = 8,
        atPointF = 12,
        atRectangleF = 14,
        atBitmap = 17,
        atKeyVector = 19,
        atLineF = 33,
        atPolygonF = 34,
        atChainF = 37,
        atFloatVector = 41,
        atVectorF2D = 42,
        atBitmap3D = 46,
        atShape2D = 60,
        atShape3D = 61,
        atParallelepipedF = 62,
        atLineF3D = 63,
        atEllipsoidF = 64,
        atPointF3D = 65,
    }
}
