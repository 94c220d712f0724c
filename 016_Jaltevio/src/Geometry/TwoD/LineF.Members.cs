namespace Jaltevio.Geometry.TwoD
{
	public partial class LineF
	{
		private AxisEnum m_axes;

		public LineF()
		{
		}

		/// <summary>
		/// The line from (x1, y1) to (x2, y2), on the axes given.
		/// </summary>
		public LineF(float x1, float y1, float x2, float y2, AxisEnum axes)
		{
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
			m_axes = axes;
		}

		public override AxisEnum Axes
		{
			get { return m_axes; }
		}
	}
}
