// Stand-in half of the engine's 2D bitmap shape (Jaltevio.Geometry.TwoD.BitmapShape): the pixels
// it covers, held as they are given (by the stand-in's clusters), their bounding box, and whether a
// position hits them.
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
        /// The box of the shape's pixels (pixel (x, y) covers x to x + 1 and y to y + 1); null when
        /// it covers none.
        /// </summary>
        public override Jaltevio.Geometry.IBoxD BoundingBoxND
        {
            get
            {
                if (m_pixels.Count == 0)
                    return null;
                int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
                foreach (global::System.Drawing.Point pixel in m_pixels)
                {
                    left = global::System.Math.Min(left, pixel.X);
                    top = global::System.Math.Min(top, pixel.Y);
                    right = global::System.Math.Max(right, pixel.X + 1);
                    bottom = global::System.Math.Max(bottom, pixel.Y + 1);
                }
                return new Jaltevio.Geometry.BoxD(left, top, right, bottom, Jaltevio.Geometry.AxisEnum.XY);
            }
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
