// Stand-in half of the engine's 2D bitmap shape (Jaltevio.Geometry.TwoD.BitmapShape): the pixels
// it covers, held as they are given (by the stand-in's clusters), and whether a position hits them.
namespace Jaltevio.Geometry.TwoD
{
    public partial class BitmapShape
    {
        private global::System.Collections.Generic.List<global::System.Drawing.Point> m_pixels = new global::System.Collections.Generic.List<global::System.Drawing.Point>();

        /// <summary>
        /// The pixels the shape covers.
        /// </summary>
        internal global::System.Collections.Generic.List<global::System.Drawing.Point> Pixels
        {
            get { return m_pixels; }
            set { m_pixels = value; }
        }

        /// <summary>
        /// Whether the position lies in one of the shape's pixels (pixel (x, y) covers x to x + 1
        /// and y to y + 1), grown by distance on each side: the engine's hit test of the shape.
        /// </summary>
        internal bool Holds(Jaltevio.Geometry.ICoordinatesD position, float distance)
        {
            foreach (global::System.Drawing.Point pixel in m_pixels)
                if (position.X >= pixel.X - distance && position.X < pixel.X + 1 + distance && position.Y >= pixel.Y - distance && position.Y < pixel.Y + 1 + distance)
                    return true;
            return false;
        }
    }
}
