namespace Jaltevio.Geometry
{
	using global::System.Collections.Generic;
	using Jaltevio.System.Collections;

	/// <summary>
	/// The items of the collection. Every change marks the collection dirty, so open enumerators
	/// fail on their next move, and is told through the collection events.
	/// </summary>
	public partial class StructuringElement
	{
		private readonly List<ICoordinates> m_items = new List<ICoordinates>();

		/// <summary>
		/// A structuring element made of the given offsets.
		/// </summary>
		public StructuringElement(ICoordinatesCollection coordinates)
		{
			m_items.AddRange(coordinates);
		}

		/// <summary>
		/// How many times the element is applied in one operation: size n acts as the element
		/// dilated n - 1 times by itself.
		/// </summary>
		public virtual int Size
		{
			get { return m_size; }
			set { m_size = value; }
		}

		private int m_size = 1;

		/// <summary>
		/// The smallest box holding the offsets: P1 the lowest offset on each axis, P2 one past the
		/// highest (as a kernel's bounds); an element with no offset gives an empty box at the origin.
		/// </summary>
		public virtual IBox Bounds
		{
			get
			{
				AxisEnum axes = m_items.Count > 0 ? m_items[0].Axes : AxisEnum.XY;
				Coordinates p1 = new Coordinates(axes);
				Coordinates p2 = new Coordinates(axes);
				for (int axis = 0; axis < p1.AxisCount; axis++)
				{
					long low = 0, high = 0;
					for (int i = 0; i < m_items.Count; i++)
					{
						long value = m_items[i][axis].GetValueOrDefault();
						low = i == 0 ? value : global::System.Math.Min(low, value);
						high = i == 0 ? value + 1 : global::System.Math.Max(high, value + 1);
					}
					p1[axis] = low;
					p2[axis] = high;
				}
				return new Box(p1, p2);
			}
		}

		public virtual int Count
		{
			get { return m_items.Count; }
		}

		public virtual ICoordinates this[int index]
		{
			get { return m_items[index]; }
			set
			{
				ICoordinates previous = m_items[index];
				Raise(CollectionEventTypeEnum.cetItemChanging, index, value, previous);
				m_items[index] = value;
				m_dirty = true;
				Raise(CollectionEventTypeEnum.cetItemChanged, index, value, previous);
			}
		}

		public virtual void Add(ICoordinates item)
		{
			Insert(m_items.Count, item);
		}

		public virtual void Insert(int index, ICoordinates item)
		{
			Raise(CollectionEventTypeEnum.cetItemAdding, index, item, null);
			m_items.Insert(index, item);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemAdded, index, item, null);
		}

		public virtual bool Remove(ICoordinates item)
		{
			int index = m_items.IndexOf(item);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public virtual void RemoveAt(int index)
		{
			ICoordinates item = m_items[index];
			Raise(CollectionEventTypeEnum.cetItemRemoving, index, item, null);
			m_items.RemoveAt(index);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemRemoved, index, item, null);
		}

		public virtual int IndexOf(ICoordinates item)
		{
			return m_items.IndexOf(item);
		}

		public virtual bool Contains(ICoordinates item)
		{
			return m_items.Contains(item);
		}

		public virtual void Clear()
		{
			Raise(CollectionEventTypeEnum.cetClearing, -1, null, null);
			m_items.Clear();
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetCleared, -1, null, null);
		}

		private void Raise(CollectionEventTypeEnum eventType, long index, object item, object previousItem)
		{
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
	}
}
