namespace Jaltevio.Geometry.TwoD
{
    public partial class PointF
    {
        private AxisEnum m_axes;

        public PointF()
        {
            // The shape bases' events reach the native object through the proxy handle's field,
            // which ProxyHandle makes.
            global::System.GC.KeepAlive(ProxyHandle);
        }

        /// <summary>
        /// A point at (x, y).
        /// </summary>
        public PointF(float x, float y)
            : this()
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
