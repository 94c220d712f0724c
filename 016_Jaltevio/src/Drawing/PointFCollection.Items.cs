namespace Jaltevio.Drawing
{
	using global::System.Collections.Generic;
	using Jaltevio.System.Collections;
	using global::System.Drawing;

	/// <summary>
	/// The items of the collection. Every change marks the collection dirty, so open enumerators
	/// fail on their next move, and is told through the collection events unless DisableEvents is set.
	/// </summary>
	public partial class PointFCollection
	{
		private readonly List<PointF> m_items = new List<PointF>();
		private bool m_disableEvents;

		public PointFCollection()
		{
		}

		/// <summary>
		/// A collection of the points given, in their order.
		/// </summary>
		public PointFCollection(IEnumerable<PointF> points)
		{
			// Points given here are added without events, and a null sequence throws.
			m_items.AddRange(points);
		}

		public virtual int Count
		{
			get { return m_items.Count; }
		}

		public virtual PointF this[int index]
		{
			get { return m_items[index]; }
			set
			{
				PointF previous = m_items[index];
				// The points are boxed here, so handlers get copies of the new and old points, not
				// the stored ones.
				Raise(CollectionEventTypeEnum.cetItemChanging, index, value, previous);
				m_items[index] = value;
				m_dirty = true;
				Raise(CollectionEventTypeEnum.cetItemChanged, index, value, previous);
			}
		}

		public virtual void Add(PointF item)
		{
			Insert(m_items.Count, item);
		}

		public virtual void Insert(int index, PointF item)
		{
			Raise(CollectionEventTypeEnum.cetItemAdding, index, item, null);
			m_items.Insert(index, item);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemAdded, index, item, null);
		}

		public virtual bool Remove(PointF item)
		{
			// Points match by exact X and Y equality, so a point off by a small float error is not
			// found.
			int index = m_items.IndexOf(item);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public virtual void RemoveAt(int index)
		{
			PointF item = m_items[index];
			Raise(CollectionEventTypeEnum.cetItemRemoving, index, item, null);
			m_items.RemoveAt(index);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemRemoved, index, item, null);
		}

		public virtual int IndexOf(PointF item)
		{
			return m_items.IndexOf(item);
		}

		public virtual bool Contains(PointF item)
		{
			return m_items.Contains(item);
		}

		/// <summary>
		/// A collection holding the same points.
		/// </summary>
		public virtual object Clone()
		{
			PointFCollection clone = new PointFCollection();
			// PointF is a value type, so the clone's points are independent. DisableEvents is not
			// copied, so events are on in the clone.
			clone.m_items.AddRange(m_items);
			return clone;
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
			// Checked first, so no event arguments are built while events are off. Changes still
			// mark the collection dirty.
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

		/// <summary>
		/// While this is set, none of the eight events are raised, Clearing and Cleared included.
		/// </summary>
		public virtual bool DisableEvents
		{
			get { return m_disableEvents; }
			set { m_disableEvents = value; }
		}
	}
}
