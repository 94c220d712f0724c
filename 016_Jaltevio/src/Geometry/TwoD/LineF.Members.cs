namespace Jaltevio.Geometry.TwoD
{
	public partial class LineF
	{
		private AxisEnum m_axes;
		private ConnectivityEnum? m_connectivity;

		public LineF()
		{
			// The shape bases' events reach the native object through the proxy handle's field,
			// which ProxyHandle makes.
			global::System.GC.KeepAlive(ProxyHandle);
		}

		/// <summary>
		/// A line of no length at the origin, on the axes given.
		/// </summary>
		public LineF(AxisEnum axes)
			: this(0, 0, 0, 0, axes)
		{
		}

		/// <summary>
		/// The line from (x1, y1) to (x2, y2) in the plane.
		/// </summary>
		public LineF(float x1, float y1, float x2, float y2)
			: this(x1, y1, x2, y2, AxisEnum.XY)
		{
		}

		/// <summary>
		/// The line from (x1, y1) to (x2, y2), on the axes given.
		/// </summary>
		public LineF(float x1, float y1, float x2, float y2, AxisEnum axes)
			: this()
		{
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
			m_axes = axes;
			Points = new Jaltevio.Drawing.PointFCollection();
			Points.Add(new global::System.Drawing.PointF(x1, y1));
			Points.Add(new global::System.Drawing.PointF(x2, y2));
		}

		public override AxisEnum Axes
		{
			get { return m_axes; }
		}

		/// <summary>
		/// The attribute that holds the line, null while it is held by none.
		/// </summary>
		public override Jaltevio.ObjectSets.IAttribute Attribute
		{
			get { return Jaltevio.ObjectSets.SpatialAttribute.AttributeOf(this); }
		}

		/// <summary>
		/// The key of the object whose shape this is, -1 while it is held by none.
		/// </summary>
		public override Jaltevio.ObjectSets.Key Key
		{
			get { return Jaltevio.ObjectSets.SpatialAttribute.KeyOf(this); }
		}

		/// <summary>
		/// The smallest box holding both ends.
		/// </summary>
		public override Jaltevio.Drawing.RectangleD BoundingBox
		{
			get
			{
				float left = global::System.Math.Min(X1, X2), top = global::System.Math.Min(Y1, Y2);
				return new Jaltevio.Drawing.RectangleD(left, top, global::System.Math.Max(X1, X2) - left, global::System.Math.Max(Y1, Y2) - top);
			}
		}

		/// <summary>
		/// Moves both ends, and the points, by the offset.
		/// </summary>
		public override void Move(Jaltevio.Drawing.SizeD offset)
		{
			MoveEventArgs e = new MoveEventArgs(new CoordinatesD(X1 + offset.Width, Y1 + offset.Height));
			raise_Moving(this, e);
			X1 += (float)offset.Width;
			X2 += (float)offset.Width;
			Y1 += (float)offset.Height;
			Y2 += (float)offset.Height;
			if (Points != null)
				PolygonF.Shift(Points, offset);
			raise_Moved(this, e);
		}

		/// <summary>
		/// The line's own connectivity; DefaultConnectivity until one is given.
		/// </summary>
		public virtual ConnectivityEnum Connectivity
		{
			get { return m_connectivity ?? DefaultConnectivity; }
			set { m_connectivity = value; }
		}
	}
}
