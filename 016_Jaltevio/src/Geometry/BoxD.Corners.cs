namespace Jaltevio.Geometry
{
	/// <summary>
	/// The corners of the box: P1 holds the lowest value of each axis, P2 the highest.
	/// </summary>
	public partial class BoxD
	{
		private ICoordinatesD m_p1;
		private ICoordinatesD m_p2;

		public BoxD(ICoordinatesD p1, ICoordinatesD p2)
		{
			m_p1 = p1;
			m_p2 = p2;
		}

		public BoxD(double x1, double y1, double x2, double y2, AxisEnum axes)
			: this(new CoordinatesD(x1, y1, axes), new CoordinatesD(x2, y2, axes))
		{
		}

		public BoxD(double x1, double y1, double z1, double x2, double y2, double z2, AxisEnum axes)
			: this(new CoordinatesD(x1, y1, z1, axes), new CoordinatesD(x2, y2, z2, axes))
		{
		}

		public virtual ICoordinatesD P1
		{
			get { return m_p1; }
			set { m_p1 = value; }
		}

		public virtual ICoordinatesD P2
		{
			get { return m_p2; }
			set { m_p2 = value; }
		}

		/// <summary>
		/// The extent of the box on each axis: P2 - P1.
		/// </summary>
		public virtual ICoordinatesD Size
		{
			get { return CoordinatesD.Subtract(m_p2, m_p1); }
		}

		public virtual object Clone()
		{
			return new BoxD(new CoordinatesD(m_p1), new CoordinatesD(m_p2));
		}

		/// <summary>
		/// The smallest box holding both boxes, on the axes that both hold.
		/// </summary>
		public static IBoxD Union(IBoxD box1, IBoxD box2)
		{
			return new BoxD(CoordinatesD.Min(box1.P1, box2.P1), CoordinatesD.Max(box1.P2, box2.P2));
		}
	}
}
