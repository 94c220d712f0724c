namespace Jaltevio.Geometry
{
	/// <summary>
	/// The corners of the box: P1 holds the lowest value of each axis, P2 the highest.
	/// </summary>
	public partial class Box
	{
		private ICoordinates m_p1;
		private ICoordinates m_p2;

		public Box(ICoordinates p1, ICoordinates p2)
		{
			m_p1 = p1;
			m_p2 = p2;
		}

		public Box(long x1, long y1, long x2, long y2, AxisEnum axes)
			: this(new Coordinates(x1, y1, axes), new Coordinates(x2, y2, axes))
		{
		}

		public Box(long x1, long y1, long z1, long x2, long y2, long z2, AxisEnum axes)
			: this(new Coordinates(x1, y1, z1, axes), new Coordinates(x2, y2, z2, axes))
		{
		}

		public virtual ICoordinates P1
		{
			get { return m_p1; }
			set { m_p1 = value; }
		}

		public virtual ICoordinates P2
		{
			get { return m_p2; }
			set { m_p2 = value; }
		}

		public virtual AxisEnum Axes
		{
			// Taken from P1 only; P2 is not checked to match.
			get { return m_p1.Axes; }
		}

		public virtual ICoordinates Size
		{
			get
			{
				// The axis count comes from P1. Corners are kept as given, so Size is negative on
				// any axis where P1 is larger. For example, P1 (2,3) and P2 (10,7) give (8,4).
				ICoordinates size = new Coordinates(m_p1.Axes);
				for (int index = 0; index < size.AxisCount; ++index)
					size[index] = m_p2[index] - m_p1[index];
				return size;
			}
		}
	}
}
