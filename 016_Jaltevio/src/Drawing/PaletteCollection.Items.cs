namespace Jaltevio.Drawing
{
	using global::System.Collections.Generic;
	using Jaltevio.System;
	using Jaltevio.System.Collections;

	/// <summary>
	/// The items of the collection. Every change marks the collection dirty, so open enumerators
	/// fail on their next move, and is told through the collection events.
	/// </summary>
	public partial class PaletteCollection
	{
		private readonly List<IPalette> m_items = new List<IPalette>();

		public unsafe PaletteCollection()
			: this((Jaltevio.System.Template.NativeStub65*)null)
		{
			// The handle is made now, so that subscribing to the collection events reaches the engine through an empty proxy.
			global::Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
		}

		public virtual int Count
		{
			get { return m_items.Count; }
		}

		public virtual IPalette this[int index]
		{
			get { return m_items[index]; }
			set
			{
				IPalette previous = m_items[index];
				// Changing comes before the slot is written and carries both the new and the
				// replaced palette. A handler that throws leaves the list as it was.
				Raise(CollectionEventTypeEnum.cetItemChanging, index, value, previous);
				m_items[index] = value;
				m_dirty = true;
				Raise(CollectionEventTypeEnum.cetItemChanged, index, value, previous);
			}
		}

		public virtual void Add(IPalette item)
		{
			// Adding at the end goes through Insert, so it raises the same events.
			Insert(m_items.Count, item);
		}

		/// <summary>
		/// The first palette of that name, or null.
		/// </summary>
		public virtual IPalette Find(LIString name)
		{
			return ExtendedPropertiesHelper.Find<IPalette>(this, name);
		}

		public virtual void Insert(int index, IPalette item)
		{
			// With index equal to Count, the palette is appended.
			Raise(CollectionEventTypeEnum.cetItemAdding, index, item, null);
			m_items.Insert(index, item);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemAdded, index, item, null);
		}

		public virtual bool Remove(IPalette item)
		{
			int index = m_items.IndexOf(item);
			// Only the first equal palette is removed. When none is found, this returns false and
			// raises nothing.
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public virtual void RemoveAt(int index)
		{
			// The palette is read first so the Removed event can still carry it after it has left
			// the list. A bad index throws here, before any event.
			IPalette item = m_items[index];
			Raise(CollectionEventTypeEnum.cetItemRemoving, index, item, null);
			m_items.RemoveAt(index);
			m_dirty = true;
			Raise(CollectionEventTypeEnum.cetItemRemoved, index, item, null);
		}

		public virtual int IndexOf(IPalette item)
		{
			return m_items.IndexOf(item);
		}

		public virtual bool Contains(IPalette item)
		{
			return m_items.Contains(item);
		}

		public virtual void Clear()
		{
			// Both clear events carry index -1 and no item.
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
