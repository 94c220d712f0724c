namespace Jaltevio.Geometry.TwoD
{
	using Jaltevio.Drawing;
	using Jaltevio.System;

	/// <summary>
	/// An open chain of segments through its points, in their order.
	/// </summary>
	[PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
	public class ChainF : IChainF
	{
		private AxisEnum m_axes;
		private IPointFCollection m_points;
		private ConnectivityEnum m_connectivity;
		private IGraphicPropertiesCollection m_graphicPropertiesCollection;
		private IStandardProperties m_standardProperties;
		private EditingModeEnum m_editingMode = EditingModeEnum.emMove | EditingModeEnum.emResize;

		public ChainF(IPointFCollection points, AxisEnum axes)
		{
			m_points = points;
			m_axes = axes;
		}

		public event MoveEventHandler Moving;
		public event MoveEventHandler Moved;

		/// <summary>
		/// Moves every point by the offset.
		/// </summary>
		public virtual void Move(Jaltevio.Drawing.SizeD offset)
		{
			MoveEventArgs e = new MoveEventArgs(new CoordinatesD(BoundingBox.Left + offset.Width, BoundingBox.Top + offset.Height));
			if (Moving != null)
				Moving(this, e);
			PolygonF.Shift(m_points, offset);
			if (Moved != null)
				Moved(this, e);
		}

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

		public virtual IPointFCollection Points
		{
			get { return m_points; }
			set { m_points = value; }
		}

		public virtual ConnectivityEnum Connectivity
		{
			get { return m_connectivity; }
			set { m_connectivity = value; }
		}

		/// <summary>
		/// The smallest box holding all the points; an empty box at the origin without points.
		/// </summary>
		public virtual RectangleD BoundingBox
		{
			get
			{
				if (m_points.Count == 0)
					return new RectangleD(0, 0, 0, 0);
				float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
				foreach (global::System.Drawing.PointF point in m_points)
				{
					left = global::System.Math.Min(left, point.X);
					top = global::System.Math.Min(top, point.Y);
					right = global::System.Math.Max(right, point.X);
					bottom = global::System.Math.Max(bottom, point.Y);
				}
				return new RectangleD(left, top, right - left, bottom - top);
			}
		}

		public virtual IBoxD BoundingBoxND
		{
			get
			{
				RectangleD box = BoundingBox;
				return new BoxD(box.Left, box.Top, box.Left + box.Width, box.Top + box.Height, m_axes);
			}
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
