namespace Jaltevio.Geometry.TwoD
{
    public partial class PointF
    {
        public PointF()
        {
        }

        /// <summary>
        /// A point at (x, y).
        /// </summary>
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
