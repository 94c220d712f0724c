using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Jaltevio.Drawing;
using Jaltevio.Geometry;

namespace Jaltevio.ObjectSets
{
	/// <summary>
	/// The shape-set part of SpatialAttribute that the engine held: the shapes in order, the shape
	/// of each object by key, the resolution and the axes the shapes span. Every change marks the
	/// attribute dirty, so open enumerators fail on their next move.
	/// </summary>
	public partial class SpatialAttribute
	{
		private readonly List<IShapeND> m_shapes = new List<IShapeND>();
		private Jaltevio.Measurements.IResolution m_resolution;

		/// <summary>
		/// The object that holds each shape added to a spatial attribute: its attribute and key.
		/// </summary>
		private sealed class Holder
		{
			internal SpatialAttribute Attribute;
			internal Key Key;
		}
		private static readonly ConditionalWeakTable<object, Holder> s_holders = new ConditionalWeakTable<object, Holder>();

		private void Hold(object shape, Key key)
		{
			s_holders.Remove(shape);
			s_holders.Add(shape, new Holder { Attribute = this, Key = key });
		}

		/// <summary>
		/// The attribute that holds the shape, null while it is held by none.
		/// </summary>
		internal static IAttribute AttributeOf(object shape)
		{
			Holder holder;
			return s_holders.TryGetValue(shape, out holder) ? holder.Attribute : null;
		}

		/// <summary>
		/// The key of the object that holds the shape, -1 while it is held by none.
		/// </summary>
		internal static Key KeyOf(object shape)
		{
			Holder holder;
			return s_holders.TryGetValue(shape, out holder) ? holder.Key : new Key(-1);
		}

		/// <summary>
		/// Wraps a native spatial attribute; the proxy stays empty, as the engine is not there.
		/// </summary>
		internal unsafe SpatialAttribute(Jaltevio.Interop.Template.NativeBlock28* unmanagedObject)
			: base()
		{
		}

		/// <summary>
		/// A new attribute of the object set holding shapes of that data type.
		/// </summary>
		internal SpatialAttribute(Jaltevio.System.LIString name, Type dataType, IObjectSet objectSet)
			: base(name, dataType, objectSet)
		{
		}

		/// <summary>
		/// The axes that the stored shapes span together.
		/// </summary>
		public virtual AxisEnum Axes
		{
			get
			{
				AxisEnum axes = AxisEnum.None;
				foreach (IShapeND shape in m_shapes)
					axes |= shape.Axes;
				return axes;
			}
		}

		public virtual int Dimension
		{
			get
			{
				int dimension = 0;
				for (int axes = (int)Axes; axes != 0; axes >>= 1)
					dimension += axes & 1;
				return dimension;
			}
		}

		/// <summary>
		/// The shape of the object of that key; false when the object has none.
		/// </summary>
		public virtual bool GetValue(Key key, out IShapeND value)
		{
			value = this[key] as IShapeND;
			return value != null;
		}

		/// <summary>
		/// Gives the object of that key its shape, in place of the one it had.
		/// </summary>
		public virtual void SetValue(Key key, IShapeND value)
		{
			IShapeND previous = this[key] as IShapeND;
			this[key] = value;
			Hold(value, key);
			int index = previous != null ? m_shapes.IndexOf(previous) : -1;
			if (index >= 0)
				this[index] = value;
			else
				Add(value);
		}

		public virtual int Count
		{
			get { return m_shapes.Count; }
		}

		public virtual IShapeND this[int index]
		{
			get { return m_shapes[index]; }
			set
			{
				m_shapes[index] = value;
				m_dirty = true;
			}
		}

		public virtual IShapeND ObjectAt(ICoordinatesD position, float distance)
		{
			return ShapeSet.ObjectAt(this, position, distance);
		}

		public virtual void Add(IShapeND item)
		{
			Insert(m_shapes.Count, item);
		}

		/// <summary>
		/// A shape that no object of the attribute holds yet, as one the drawing tool adds, becomes
		/// the shape of a new object; ItemAdding and ItemAdded tell of it, as the tools that
		/// measure the shapes wait for them.
		/// </summary>
		public virtual void Insert(int index, IShapeND item)
		{
			raise_ItemAdding(this, new Jaltevio.System.Collections.CollectionEventArgs(Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdding, index, item));
			if (AttributeOf(item) != this)
			{
				Key key = ObjectSet.Objects.Add();
				this[key] = item;
				Hold(item, key);
			}
			m_shapes.Insert(index, item);
			m_dirty = true;
			raise_ItemAdded(this, new Jaltevio.System.Collections.CollectionEventArgs(Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdded, index, item));
		}

		public virtual bool Remove(IShapeND item)
		{
			int index = m_shapes.IndexOf(item);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		/// <summary>
		/// A shape removed takes with it the object that holds it in the attribute, as Insert made one for it.
		/// </summary>
		public virtual void RemoveAt(int index)
		{
			IShapeND item = m_shapes[index];
			m_shapes.RemoveAt(index);
			m_dirty = true;
			if (AttributeOf(item) == this)
			{
				ObjectSet.Objects.Remove(KeyOf(item));
				s_holders.Remove(item);
			}
		}

		/// <summary>
		/// The shape of an object removed from the set leaves the attribute with it.
		/// </summary>
		internal override void RemoveValue(Key key)
		{
			IShapeND shape = this[key] as IShapeND;
			base.RemoveValue(key);
			if (shape != null && m_shapes.Remove(shape))
			{
				s_holders.Remove(shape);
				m_dirty = true;
			}
		}

		public virtual int IndexOf(IShapeND item)
		{
			return m_shapes.IndexOf(item);
		}

		public virtual bool Contains(IShapeND item)
		{
			return m_shapes.Contains(item);
		}

		public virtual void CopyTo(IShapeND[] array, int index)
		{
			m_shapes.CopyTo(array, index);
		}

		public virtual void Clear()
		{
			m_shapes.Clear();
			m_dirty = true;
		}

		/// <summary>
		/// The resolution the shapes are given at.
		/// </summary>
		public virtual Jaltevio.Measurements.IResolution Resolution
		{
			get { return m_resolution; }
			set { m_resolution = value; }
		}
	}

	/// <summary>
	/// The drawing part of DrawableSpatialAttribute that the engine held: its graphic properties,
	/// and, as a view's data, the bounds of its shapes and its painting.
	/// </summary>
	public partial class DrawableSpatialAttribute
	{
		private IGraphicPropertiesCollection m_graphicPropertiesCollection;

		internal DrawableSpatialAttribute(Jaltevio.System.LIString name, Type dataType, IObjectSet objectSet)
			: base(name, dataType, objectSet)
		{
		}

		/// <summary>
		/// The attribute's graphic properties; an attribute without graphic properties gets its own,
		/// one of each kind, on first use, as a shape set does.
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
		/// The standard properties among the attribute's graphic properties.
		/// </summary>
		public virtual IStandardProperties StandardProperties
		{
			get { return GraphicPropertiesCollection.Find(typeof(IStandardProperties)) as IStandardProperties; }
		}

		/// <summary>
		/// The smallest rectangle holding the boxes of its shapes, as a shape set gives it.
		/// </summary>
		public virtual RectangleD DataBounds
		{
			get { return ShapeSet.Bounds(this); }
		}

		/// <summary>
		/// Paints nothing, as the engine stand-in's viewers do.
		/// </summary>
		public virtual void Paint(Jaltevio.Windows.IWindow window, global::System.Drawing.Rectangle rectangle, ref Jaltevio.System.IException exception)
		{
		}
	}
}
