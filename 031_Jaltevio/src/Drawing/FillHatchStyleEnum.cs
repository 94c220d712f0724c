namespace Jaltevio.Drawing
{
    /// <summary>
    /// Stored as ushort; values are consecutive from zero, so they can serve as indexes into a fill
    /// style list.
    /// </summary>
    public enum FillHatchStyleEnum : ushort
    {
        /// <summary>
        /// Zero means no fill, which is also what a default-initialized value gives.
        /// </summary>
        fhsNull = 0,		// No fill
        fhsSolid = 1,		// Solid color
        fhsHorizontalHatch = 2,		// Horizontal lines
        fhsVerticalHatch = 3,		// Vertical lines
        fhsForwardDiagonalHatch = 4,		// Diagonal lines from upper left to lower right
        fhsBackwardDiagonalHatch = 5,		// Diagonal lines from lower left to upper right
        fhsCrossHatch = 6,		// Vertical and horizontal lines crossing
        fhsDiagonalCrossHatch = 7,		// Diagonal lines crossing from upper left to lower right
    }
}
