namespace Jaltevio.Geometry.TwoD
{
	using Jaltevio.Drawing;
	using Jaltevio.System;

	/// <summary>
	/// A circle given by its center and radius.
	/// </summary>
	[PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Centers", 2)]
	[PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
	public class CircleF : ICircleF
	{
		private AxisEnum m_axes;
		private global::System.Drawing.PointF m_center;
		private float m_radius;
		private IGraphicPropertiesCollection m_graphicPropertiesCollection;
		private IStandardProperties m_standardProperties;
		/// <summary>
		/// A new circle can be moved and resized until the mode is changed.
		/// </summary>
		private EditingModeEnum m_editingMode = EditingModeEnum.emMove | EditingModeEnum.emResize;

		public CircleF(float x, float y, float radius, AxisEnum axes)
		{
			m_center = new global::System.Drawing.PointF(x, y);
			m_radius = radius;
			m_axes = axes;
		}

		public event MoveEventHandler Moving;
		public event MoveEventHandler Moved;

		/// <summary>
		/// Moves the center by the offset; the radius is kept.
		/// </summary>
		public virtual void Move(Jaltevio.Drawing.SizeD offset)
		{
			// The position in the arguments is the new top-left corner, worked out from the box
			// before the move. With the box at (8, 3) and an offset of (1, 2), both Moving and
			// Moved receive (9, 5).
			MoveEventArgs e = new MoveEventArgs(new CoordinatesD(BoundingBox.Left + offset.Width, BoundingBox.Top + offset.Height));
			if (Moving != null)
				Moving(this, e);
			// The offset is held as double but the center as float, so the offset is rounded to
			// float here.
			m_center = new global::System.Drawing.PointF(m_center.X + (float)offset.Width, m_center.Y + (float)offset.Height);
			if (Moved != null)
				Moved(this, e);
		}
		public event ResizeEventHandler Resizing;
		public event ResizeEventHandler Resized;

		public virtual AxisEnum Axes
		{
			get { return m_axes; }
		}

		/// <summary>
		/// The key of the object whose shape this is; a shape held by no object set has the
		/// default key.
		/// </summary>
		public virtual Jaltevio.ObjectSets.Key Key
		{
			get { return default(Jaltevio.ObjectSets.Key); }
		}

		public virtual IShapeSet ShapeSet
		{
			get { return null; }
		}

		public virtual global::System.Drawing.PointF Center
		{
			get { return m_center; }
		}

		public virtual float Radius
		{
			get { return m_radius; }
		}

		public virtual RectangleD BoundingBox
		{
			// This is left, top, width and height. A center of (10, 5) with radius 2 gives (8, 3,
			// 4, 4).
			get { return new RectangleD(m_center.X - m_radius, m_center.Y - m_radius, 2 * m_radius, 2 * m_radius); }
		}

		public virtual IBoxD BoundingBoxND
		{
			// Unlike BoundingBox, this takes the two corners. The same circle gives (8, 3) to (12,
			// 7).
			get { return new BoxD(m_center.X - m_radius, m_center.Y - m_radius, m_center.X + m_radius, m_center.Y + m_radius, m_axes); }
		}

		public virtual IGraphicPropertiesCollection GraphicPropertiesCollection
		{
			get { return m_graphicPropertiesCollection; }
			set { m_graphicPropertiesCollection = value; }
		}

		public virtual IStandardProperties StandardProperties
		{
			get { return m_standardProperties; }
		}

		public virtual EditingModeEnum EditingMode
		{
			get { return m_editingMode; }
			set { m_editingMode = value; }
		}
	}
}
