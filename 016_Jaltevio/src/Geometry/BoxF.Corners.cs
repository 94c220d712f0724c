namespace Jaltevio.Geometry
{
	/// <summary>
	/// The corners of the box: P1 holds the lowest value of each axis, P2 the highest.
	/// </summary>
	public partial class BoxF
	{
		private ICoordinatesF m_p1;
		private ICoordinatesF m_p2;

		public BoxF(ICoordinatesF p1, ICoordinatesF p2)
		{
			m_p1 = p1;
			m_p2 = p2;
		}

		public BoxF(float x1, float y1, float x2, float y2, AxisEnum axes)
			: this(new CoordinatesF(x1, y1, axes), new CoordinatesF(x2, y2, axes))
		{
		}

		public BoxF(float x1, float y1, float z1, float x2, float y2, float z2, AxisEnum axes)
			: this(new CoordinatesF(x1, y1, z1, axes), new CoordinatesF(x2, y2, z2, axes))
		{
		}

		public virtual ICoordinatesF P1
		{
			get { return m_p1; }
			set { m_p1 = value; }
		}

		public virtual ICoordinatesF P2
		{
			get { return m_p2; }
			set { m_p2 = value; }
		}
	}
}
