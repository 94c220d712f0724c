namespace Jaltevio.Geometry.TwoD
{
    public partial class PointF
    {
        private AxisEnum m_axes;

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

        /// <summary>
        /// A point at (x, y), on the axes given.
        /// </summary>
        public PointF(float x, float y, AxisEnum axes)
            : this(x, y)
        {
            m_axes = axes;
        }

        public override AxisEnum Axes
        {
            get { return m_axes; }
        }
    }
}
