namespace Jaltevio.Geometry.TwoD
{
	using Jaltevio.Drawing;
	using Jaltevio.System;

	/// <summary>
	/// An axis-aligned ellipse inscribed in the rectangle of two opposite corners, (X1, Y1) and
	/// (X2, Y2), in either order; an elliptical arc when StartAngle and EndAngle are set.
	/// </summary>
	[PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
	public class EllipseF : IEllipseF
	{
		private AxisEnum m_axes;
		private float m_x1;
		private float m_y1;
		private float m_x2;
		private float m_y2;
		private IGraphicPropertiesCollection m_graphicPropertiesCollection;
		private IStandardProperties m_standardProperties;
		private EditingModeEnum m_editingMode = EditingModeEnum.emMove | EditingModeEnum.emResize;

		public EllipseF(float x1, float y1, float x2, float y2, AxisEnum axes)
		{
			m_x1 = x1;
			m_y1 = y1;
			m_x2 = x2;
			m_y2 = y2;
			m_axes = axes;
		}

		public event MoveEventHandler Moving;
		public event MoveEventHandler Moved;

		/// <summary>
		/// Moves both corners of the box by the offset; the size is kept.
		/// </summary>
		public virtual void Move(Jaltevio.Drawing.SizeD offset)
		{
			MoveEventArgs e = new MoveEventArgs(new CoordinatesD(BoundingBox.Left + offset.Width, BoundingBox.Top + offset.Height));
			if (Moving != null)
				Moving(this, e);
			m_x1 += (float)offset.Width;
			m_x2 += (float)offset.Width;
			m_y1 += (float)offset.Height;
			m_y2 += (float)offset.Height;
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

		public virtual float X1
		{
			get { return m_x1; }
		}

		public virtual float Y1
		{
			get { return m_y1; }
		}

		public virtual float X2
		{
			get { return m_x2; }
		}

		public virtual float Y2
		{
			get { return m_y2; }
		}

		public virtual double? StartAngle { get; set; }

		public virtual double? EndAngle { get; set; }

		public virtual RectangleD BoundingBox
		{
			get
			{
				float left = global::System.Math.Min(m_x1, m_x2);
				float top = global::System.Math.Min(m_y1, m_y2);
				return new RectangleD(left, top, global::System.Math.Max(m_x1, m_x2) - left, global::System.Math.Max(m_y1, m_y2) - top);
			}
		}

		public virtual IBoxD BoundingBoxND
		{
			get { return new BoxD(global::System.Math.Min(m_x1, m_x2), global::System.Math.Min(m_y1, m_y2), global::System.Math.Max(m_x1, m_x2), global::System.Math.Max(m_y1, m_y2), m_axes); }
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
