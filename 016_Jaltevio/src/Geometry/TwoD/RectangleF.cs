namespace Jaltevio.Geometry.TwoD
{
	using Jaltevio.Drawing;
	using Jaltevio.System;

	/// <summary>
	/// An axis-aligned rectangle given by two opposite corners, (X1, Y1) and (X2, Y2), in either
	/// order. Its box runs from the smaller to the larger value of each axis. A move raises Moving
	/// and Moved, a change of a corner Resizing and Resized, and PropertyChanged with its name.
	/// </summary>
	[PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
	public class RectangleF : IRectangleF, IPropertyChangeEvents, IBitmapShapeConvertible, Jaltevio.ObjectSets.IAttributeValue
	{
		private AxisEnum m_axes;
		private float m_x1;
		private float m_y1;
		private float m_x2;
		private float m_y2;
		private IGraphicPropertiesCollection m_graphicPropertiesCollection;
		private IStandardProperties m_standardProperties;
		private EditingModeEnum m_editingMode = EditingModeEnum.emMove | EditingModeEnum.emResize;
		internal IShapeSet m_shapeSet;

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
			m_x1 = x1;
			m_y1 = y1;
			m_x2 = x2;
			m_y2 = y2;
			m_axes = axes;
		}

		public event MoveEventHandler Moving;
		public event MoveEventHandler Moved;
		public event ResizeEventHandler Resizing;
		public event ResizeEventHandler Resized;
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		public virtual AxisEnum Axes
		{
			get { return m_axes; }
		}

		/// <summary>
		/// The attribute that holds the rectangle, null while it is held by none.
		/// </summary>
		public virtual Jaltevio.ObjectSets.IAttribute Attribute
		{
			get { return Jaltevio.ObjectSets.SpatialAttribute.AttributeOf(this); }
		}

		/// <summary>
		/// The key of the object whose shape this is, -1 while it is held by none.
		/// </summary>
		public virtual Jaltevio.ObjectSets.Key Key
		{
			get { return Jaltevio.ObjectSets.SpatialAttribute.KeyOf(this); }
		}

		public virtual IShapeSet ShapeSet
		{
			get { return m_shapeSet; }
		}

		public virtual float X1
		{
			get { return m_x1; }
			set { Resize(ref m_x1, value, "X1"); }
		}

		public virtual float Y1
		{
			get { return m_y1; }
			set { Resize(ref m_y1, value, "Y1"); }
		}

		public virtual float X2
		{
			get { return m_x2; }
			set { Resize(ref m_x2, value, "X2"); }
		}

		public virtual float Y2
		{
			get { return m_y2; }
			set { Resize(ref m_y2, value, "Y2"); }
		}

		public virtual float Left
		{
			get { return global::System.Math.Min(m_x1, m_x2); }
		}

		public virtual float Top
		{
			get { return global::System.Math.Min(m_y1, m_y2); }
		}

		public virtual float Right
		{
			get { return global::System.Math.Max(m_x1, m_x2); }
		}

		public virtual float Bottom
		{
			get { return global::System.Math.Max(m_y1, m_y2); }
		}

		public virtual RectangleD BoundingBox
		{
			get { return new RectangleD(Left, Top, Right - Left, Bottom - Top); }
		}

		public virtual IBoxD BoundingBoxND
		{
			get { return new BoxD(Left, Top, Right, Bottom, m_axes); }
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

		private void Resize(ref float corner, float value, string name)
		{
			if (corner == value)
				return;
			ResizeEventArgs e = new ResizeEventArgs(new CoordinatesD(Left, Top));
			if (Resizing != null)
				Resizing(this, e);
			float previous = corner;
			corner = value;
			if (Resized != null)
				Resized(this, e);
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name, previous));
		}

		/// <summary>
		/// The engine's bitmap form of the rectangle: its inside too when fill is true, else its
		/// outline.
		/// </summary>
		public virtual IBitmapShapeND BitmapShape(bool fill)
		{
			return Module1.ShapeToBitmapShape(this, fill);
		}

		/// <summary>
		/// Moves both corners by the offset; the size is kept.
		/// </summary>
		public virtual void Move(SizeD offset)
		{
			MoveEventArgs e = new MoveEventArgs(new CoordinatesD(Left + offset.Width, Top + offset.Height));
			if (Moving != null)
				Moving(this, e);
			m_x1 += (float)offset.Width;
			m_x2 += (float)offset.Width;
			m_y1 += (float)offset.Height;
			m_y2 += (float)offset.Height;
			if (Moved != null)
				Moved(this, e);
		}

		/// <summary>
		/// Moves the rectangle so that the lowest corner of its box lands on the location.
		/// </summary>
		public virtual void MoveTo(ICoordinatesD location)
		{
			Move(new SizeD(location.X.Value - Left, location.Y.Value - Top));
		}

		public virtual object Clone()
		{
			RectangleF clone = new RectangleF(m_x1, m_y1, m_x2, m_y2, m_axes);
			clone.m_graphicPropertiesCollection = m_graphicPropertiesCollection;
			clone.m_standardProperties = m_standardProperties;
			clone.m_editingMode = m_editingMode;
			return clone;
		}
	}
}
