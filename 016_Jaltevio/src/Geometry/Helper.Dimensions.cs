namespace Jaltevio.Geometry
{
    public static partial class Helper
    {
        /// <summary>
        /// The number of spatial axes (X, Y, Z) the coordinates hold: 2 for the size of a plane
        /// image, 3 for a stack; time and band are not counted.
        /// </summary>
        public static int SpatialDimension(this ICoordinates coordinates)
        {
            return SpatialDimension(coordinates.Axes);
        }

        public static int SpatialDimension(this ICoordinatesD coordinates)
        {
            return SpatialDimension(coordinates.Axes);
        }

        /// <summary>
        /// The number of spatial and time axes (X, Y, Z, T) the coordinates hold; band is not
        /// counted.
        /// </summary>
        public static int SpatioTemporalDimension(this ICoordinates coordinates)
        {
            return SpatialDimension(coordinates.Axes) + ((coordinates.Axes & AxisEnum.T) != 0 ? 1 : 0);
        }

        private static int SpatialDimension(AxisEnum axes)
        {
            int dimension = 0;
            if ((axes & AxisEnum.X) != 0)
                ++dimension;
            if ((axes & AxisEnum.Y) != 0)
                ++dimension;
            if ((axes & AxisEnum.Z) != 0)
                ++dimension;
            return dimension;
        }
    }
}
