namespace Jaltevio.Measurements
{
    /// <summary>
    /// seCircle keeps its spelling because renaming it breaks code that refers to it; the numbers
    /// must stay fixed if they are saved.
    /// </summary>
    public enum ShapeTypeEnum
    {
        stLine = 0,
        stRectangle = 1,
        stEllipse = 2,
        seCircle = 3,
        stPolygon = 4,
        stChain = 5,
        stPoint = 6,
        stBitmap = 7,
        stParallelepiped = 8,
        stEllipsoid = 9,
        stCylinder = 10,
        stLine3D = 11,
        stChain3D = 12,
        stPoint3D = 13,
        stBitmap3D = 14,
        stRotatedRectangle = 15,
        stRotatedEllipse = 16,
        /// <summary>
        /// Not a shape type: what a settings view shows when every type is chosen (All) or none
        /// is (Default).
        /// </summary>
        All = -1,
        Default = -2
    }
}
