namespace Jaltevio.Geometry.TwoD
{
	using Jaltevio.Drawing;
	using Jaltevio.System;

	/// <summary>
	/// An axis-aligned rectangle given by two opposite corners, (X1, Y1) and (X2, Y2), in either
	/// order. Its box runs from the smaller to the larger value of each axis.
	/// </summary>
	[PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
	public class RectangleF : SizeableShapeBase, IRectangleF
	{
		private AxisEnum m_axes;

		public RectangleF(AxisEnum axes)
		{
			m_axes = axes;
		}

		public RectangleF(float x1, float y1, float x2, float y2)
			: this(x1, y1, x2, y2, AxisEnum.XY)
		{
		}

		public RectangleF(float x1, float y1, float x2, float y2, AxisEnum axes)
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

		public virtual float Left
		{
			get { return global::System.Math.Min(X1, X2); }
		}

		public virtual float Top
		{
			get { return global::System.Math.Min(Y1, Y2); }
		}

		public virtual float Right
		{
			get { return global::System.Math.Max(X1, X2); }
		}

		public virtual float Bottom
		{
			get { return global::System.Math.Max(Y1, Y2); }
		}

		public override RectangleD BoundingBox
		{
			get { return new RectangleD(Left, Top, Right - Left, Bottom - Top); }
		}

		public override RectangleD DataBounds
		{
			get { return BoundingBox; }
		}

		public override IBoxD BoundingBoxND
		{
			get { return new BoxD(Left, Top, Right, Bottom, m_axes); }
		}

		/// <summary>
		/// Moves both corners by the offset; the size is kept.
		/// </summary>
		public virtual void Move(SizeD offset)
		{
			X1 += (float)offset.Width;
			X2 += (float)offset.Width;
			Y1 += (float)offset.Height;
			Y2 += (float)offset.Height;
		}

		/// <summary>
		/// Moves the rectangle so that the lowest corner of its box lands on the location.
		/// </summary>
		public virtual void MoveTo(ICoordinatesD location)
		{
			Move(new SizeD(location.X.Value - Left, location.Y.Value - Top));
		}
	}
}
