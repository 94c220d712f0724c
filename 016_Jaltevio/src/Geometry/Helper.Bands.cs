namespace Jaltevio.Geometry
{
    public static partial class Helper
    {
        /// <summary>
        /// The number of bands of an image of that size: its B size, one when it has none.
        /// </summary>
        public static int BandCount(ICoordinates size)
        {
            return (int)(size.B.HasValue ? size.B.Value : 1);
        }
    }
}
