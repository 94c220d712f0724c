namespace Jaltevio.Drawing
{
	using global::System.Collections.Generic;
	using Jaltevio.System.Collections;

	/// <summary>
	/// The items of the collection. Every change marks the collection dirty, so open enumerators
	/// fail on their next move, and is told through the collection events.
	/// </summary>
	public partial class GraphicPropertiesCollection
	{
		private readonly List<IGraphicProperties> m_items = new List<IGraphicProperties>();

		public virtual int Count
		{
			get { return m_items.Count; }
		}

		public virtual IGraphicProperties this[int index]
		{
			get { return m_items[index]; }
			set
			{
				IGraphicProperties previous = m_items[index];
				// Raised before the slot changes, with the new value and the one it replaces. If a
				// handler throws, the list keeps the old item. An index out of range throws on the
				// read above, before any event.
				Raise(CollectionEventTypeEnum.cetItemChanging, index, value, previous);
				m_items[index] = value;
				m_dirty = true;
				Raise(CollectionEventTypeEnum.cetItemChanged, index, value, previous);
			}
		}

		public virtual void Add(IGraphicProperties item)
		{
			// Appending is an insert at Count, so it raises the same Adding and Added events.
			Insert(m_items.Count, item);
		}

		public virtual void Insert(int index, IGraphicProperties item)
		{
			Raise(CollectionEventTypeEnum.cetItemAdding, index, item, null);
			m_items.Insert(index, item);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemAdded, index, item, null);
		}

		public virtual bool Remove(IGraphicProperties item)
		{
			int index = m_items.IndexOf(item);
			// When the item is not held, this returns false and raises no event.
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public virtual void RemoveAt(int index)
		{
			IGraphicProperties item = m_items[index];
			Raise(CollectionEventTypeEnum.cetItemRemoving, index, item, null);
			m_items.RemoveAt(index);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemRemoved, index, item, null);
		}

		public virtual int IndexOf(IGraphicProperties item)
		{
			return m_items.IndexOf(item);
		}

		public virtual bool Contains(IGraphicProperties item)
		{
			return m_items.Contains(item);
		}

		public virtual void Clear()
		{
			// Raised with index -1 and no item, even when the collection is already empty.
			Raise(CollectionEventTypeEnum.cetClearing, -1, null, null);
			m_items.Clear();
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetCleared, -1, null, null);
		}

		private void Raise(CollectionEventTypeEnum eventType, long index, object item, object previousItem)
		{
			CollectionEventArgs e = new CollectionEventArgs(eventType, index, item, previousItem);
			// An event type other than these eight raises nothing.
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

		public unsafe GraphicPropertiesCollection()
			: this((Jaltevio.System.Template.NativeStub61*)null)
		{
		}

		/// <summary>
		/// A collection holding clones of the items.
		/// </summary>
		public virtual object Clone()
		{
			return Clone(true);
		}

		/// <summary>
		/// With cloneItems false the clone shares its items with this collection.
		/// </summary>
		public virtual object Clone(bool cloneItems)
		{
			GraphicPropertiesCollection clone = new GraphicPropertiesCollection();
			// Items go straight into the clone's list, so building the clone raises no events on
			// it.
			foreach (IGraphicProperties item in m_items)
			{
				global::System.ICloneable cloneable = item as global::System.ICloneable;
				// Items that are not ICloneable are shared even when cloneItems is true.
				clone.m_items.Add(cloneItems && cloneable != null ? (IGraphicProperties)cloneable.Clone() : item);
			}
			return clone;
		}

		/// <summary>
		/// The first properties of the given kind, or null when the collection has none.
		/// </summary>
		public virtual IGraphicProperties Find(global::System.Type type)
		{
			foreach (IGraphicProperties item in m_items)
			{
				// Items are tested in index order, and a null item never matches. A null type
				// throws once there is an item to test; an empty collection returns null.
				if (type.IsInstanceOfType(item))
					return item;
			}
			return null;
		}
	}
}
