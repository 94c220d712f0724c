namespace Jaltevio.Geometry
{
	using global::System;
	using global::System.Collections.Generic;
	using Jaltevio.Drawing;
	using Jaltevio.System.Collections;

	/// <summary>
	/// The shapes of the set, its resolution and its graphic properties. Every change marks the set
	/// dirty, so open enumerators fail on their next move, and is told through the collection
	/// events unless DisableEvents is set.
	/// </summary>
	public partial class ShapeSet
	{
		private readonly List<IShapeND> m_items = new List<IShapeND>();
		private Jaltevio.Measurements.IResolution m_resolution;
		private IGraphicPropertiesCollection m_graphicPropertiesCollection;
		private bool m_disableEvents;

		/// <summary>
		/// A new set, made through the wrapper constructor so that its native proxy is there for
		/// the event hooks.
		/// </summary>
		public unsafe ShapeSet()
			: this((Jaltevio_.System.Template.NativeHandle29*)null)
		{
		}

		public ShapeSet(IShapeND shape)
			: this()
		{
			m_items.Add(shape);
		}

		public virtual int Count
		{
			get { return m_items.Count; }
		}

		public virtual IShapeND this[int index]
		{
			get { return m_items[index]; }
			set
			{
				IShapeND previous = m_items[index];
				Raise(CollectionEventTypeEnum.cetItemChanging, index, value, previous);
				m_items[index] = value;
				m_dirty = true;
				SetOwner(previous, null);
				SetOwner(value, this);
				Raise(CollectionEventTypeEnum.cetItemChanged, index, value, previous);
			}
		}

		public virtual void Add(IShapeND item)
		{
			Insert(m_items.Count, item);
		}

		public virtual IShapeND ObjectAt(ICoordinatesD position, float distance)
		{
			return ObjectAt(this, position, distance);
		}

		/// <summary>
		/// The last of the shapes whose bounding box, grown by distance on each side, holds the
		/// position on each axis that both give; a bitmap shape, whose box the engine held, is hit
		/// through its pixels (BitmapShape.Holds).
		/// </summary>
		internal static IShapeND ObjectAt(IList<IShapeND> shapes, ICoordinatesD position, float distance)
		{
			for (int index = shapes.Count - 1; index >= 0; index--)
			{
				IShapeND shape = shapes[index];
				if (shape is Jaltevio.Geometry.TwoD.BitmapShape)
				{
					if (((Jaltevio.Geometry.TwoD.BitmapShape)shape).Holds(position, distance))
						return shape;
					continue;
				}
				IBoxD box = shape != null ? shape.BoundingBoxND : null;
				if (box != null && Holds(box.P1.X, box.P2.X, position.X, distance) && Holds(box.P1.Y, box.P2.Y, position.Y, distance) && Holds(box.P1.Z, box.P2.Z, position.Z, distance))
					return shape;
			}
			return null;
		}

		private static bool Holds(double? first, double? second, double? value, float distance)
		{
			if (first == null || second == null || value == null)
				return true;
			return value >= Math.Min(first.Value, second.Value) - distance && value <= Math.Max(first.Value, second.Value) + distance;
		}

		public virtual void Insert(int index, IShapeND item)
		{
			Raise(CollectionEventTypeEnum.cetItemAdding, index, item, null);
			m_items.Insert(index, item);
			m_dirty = true;
			SetOwner(item, this);
			Raise(CollectionEventTypeEnum.cetItemAdded, index, item, null);
		}

		public virtual bool Remove(IShapeND item)
		{
			int index = m_items.IndexOf(item);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public virtual void RemoveAt(int index)
		{
			IShapeND item = m_items[index];
			Raise(CollectionEventTypeEnum.cetItemRemoving, index, item, null);
			m_items.RemoveAt(index);
			m_dirty = true;
			SetOwner(item, null);
			Raise(CollectionEventTypeEnum.cetItemRemoved, index, item, null);
		}

		public virtual int IndexOf(IShapeND item)
		{
			return m_items.IndexOf(item);
		}

		public virtual bool Contains(IShapeND item)
		{
			return m_items.Contains(item);
		}

		public virtual void Clear()
		{
			Raise(CollectionEventTypeEnum.cetClearing, -1, null, null);
			foreach (IShapeND item in m_items)
				SetOwner(item, null);
			m_items.Clear();
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetCleared, -1, null, null);
		}

		/// <summary>
		/// Tells a shape written in managed code which set it belongs to.
		/// </summary>
		private static void SetOwner(IShapeND item, IShapeSet owner)
		{
			Jaltevio.Geometry.TwoD.RectangleF rectangle = item as Jaltevio.Geometry.TwoD.RectangleF;
			if (rectangle != null)
				rectangle.m_shapeSet = owner;
		}

		private void Raise(CollectionEventTypeEnum eventType, long index, object item, object previousItem)
		{
			if (m_disableEvents)
				return;
			CollectionEventArgs e = new CollectionEventArgs(eventType, index, item, previousItem);
			switch (eventType)
			{
				case CollectionEventTypeEnum.cetItemAdding: raise_ItemAdding(this, e); break;
				case CollectionEventTypeEnum.cetItemAdded: raise_ItemAdded(this, e); break;
				case CollectionEventTypeEnum.cetItemChanging: raise_ItemChanging(this, e); break;
				case CollectionEventTypeEnum.cetItemChanged: raise_ItemChanged(this, e); break;
				case CollectionEventTypeEnum.cetItemRemoving: raise_ItemRemoving(this, e); break;
				case CollectionEventTypeEnum.cetItemRemoved: raise_ItemRemoved(this, e); break;
				case CollectionEventTypeEnum.cetClearing: raise_Clearing(this, e); break;
				case CollectionEventTypeEnum.cetCleared: raise_Cleared(this, e); break;
			}
		}

		public virtual RectangleD DataBounds
		{
			get { return Bounds(m_items); }
		}

		/// <summary>
		/// Paints nothing, as the engine stand-in's viewers do.
		/// </summary>
		public virtual void Paint(Jaltevio.Windows.IWindow window, global::System.Drawing.Rectangle rectangle, ref Jaltevio.System.IException exception)
		{
		}

		/// <summary>
		/// The smallest rectangle holding the boxes of the 2D shapes; empty when there are none.
		/// </summary>
		internal static RectangleD Bounds(IEnumerable<IShapeND> shapes)
		{
			bool any = false;
			double left = 0, top = 0, right = 0, bottom = 0;
			foreach (IShapeND item in shapes)
			{
				Jaltevio.Geometry.TwoD.IShape shape = item as Jaltevio.Geometry.TwoD.IShape;
				if (shape == null)
					continue;
				RectangleD box = shape.BoundingBox;
				if (!any || box.Left < left) left = box.Left;
				if (!any || box.Top < top) top = box.Top;
				if (!any || box.Right > right) right = box.Right;
				if (!any || box.Bottom > bottom) bottom = box.Bottom;
				any = true;
			}
			return new RectangleD(left, top, right - left, bottom - top);
		}

		public virtual bool DisableEvents
		{
			get { return m_disableEvents; }
			set { m_disableEvents = value; }
		}

		/// <summary>
		/// The resolution the shapes are given at (the size of a pixel along each axis, and its units).
		/// </summary>
		public virtual Jaltevio.Measurements.IResolution Resolution
		{
			get { return m_resolution; }
			set { m_resolution = value; }
		}

		/// <summary>
		/// The set's graphic properties; a set without graphic properties gets its own, one of each
		/// kind, on first use.
		/// </summary>
		public virtual IGraphicPropertiesCollection GraphicPropertiesCollection
		{
			get
			{
				if (m_graphicPropertiesCollection == null)
				{
					m_graphicPropertiesCollection = new GraphicPropertiesCollection();
					m_graphicPropertiesCollection.Add(new StandardProperties());
					m_graphicPropertiesCollection.Add(new TextProperties());
					m_graphicPropertiesCollection.Add(new ArrowProperties());
					m_graphicPropertiesCollection.Add(new PointProperties());
					m_graphicPropertiesCollection.Add(new CenterProperties());
					m_graphicPropertiesCollection.Add(new EllipseProperties());
				}
				return m_graphicPropertiesCollection;
			}
			set { m_graphicPropertiesCollection = value; }
		}

		/// <summary>
		/// The standard properties among the set's graphic properties.
		/// </summary>
		public virtual IStandardProperties StandardProperties
		{
			get { return GraphicPropertiesCollection.Find(typeof(IStandardProperties)) as IStandardProperties; }
		}

		/// <summary>
		/// A new set holding the same shapes, resolution and properties.
		/// </summary>
		public virtual object Clone()
		{
			ShapeSet clone = new ShapeSet();
			clone.m_items.AddRange(m_items);
			clone.m_resolution = m_resolution;
			clone.m_graphicPropertiesCollection = m_graphicPropertiesCollection;
			return clone;
		}
	}
}
