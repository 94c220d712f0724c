namespace Jaltevio.Images.Capture
{
	using global::System.Collections.Generic;
	using Jaltevio.System;
	using Jaltevio.System.Collections;

	/// <summary>
	/// The modes of the dictionary, by name, in the order they were added (the Values view reads
	/// them by that index). Every change is told through the collection events.
	/// </summary>
	public partial class ModeDictionary
	{
		private readonly List<LIString> m_keys = new List<LIString>();
		private readonly List<IMode> m_modes = new List<IMode>();

		public ModeDictionary()
		{
			// The handle is made now, so the events reach the engine through an empty proxy.
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
			m_values = new ValuesCollection(this);
		}

		public virtual int Count
		{
			get { return m_modes.Count; }
		}

		public virtual LIString[] Keys
		{
			get { return m_keys.ToArray(); }
		}

		/// <summary>
		/// The mode of the given name; a name the dictionary does not hold throws.
		/// </summary>
		public virtual IMode this[LIString key]
		{
			get
			{
				int index = m_keys.IndexOf(key);
				if (index < 0)
					throw new KeyNotFoundException(key.ToString());
				return m_modes[index];
			}
			set
			{
				int index = m_keys.IndexOf(key);
				if (index < 0)
				{
					Add(key, value);
					return;
				}
				IMode previous = m_modes[index];
				raise_ItemChanging(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, key, value, previous));
				m_modes[index] = value;
				raise_ItemChanged(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanged, key, value, previous));
			}
		}

		public virtual IMode this[string name]
		{
			get { return this[new LIString(name)]; }
		}

		public virtual void Add(LIString key, IMode value)
		{
			raise_ItemAdding(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, key, value));
			m_keys.Add(key);
			m_modes.Add(value);
			raise_ItemAdded(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdded, key, value));
		}

		public virtual bool Remove(LIString key)
		{
			int index = m_keys.IndexOf(key);
			if (index < 0)
				return false;
			IMode item = m_modes[index];
			raise_ItemRemoving(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, key, item));
			m_keys.RemoveAt(index);
			m_modes.RemoveAt(index);
			raise_ItemRemoved(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoved, key, item));
			return true;
		}

		public virtual void Clear()
		{
			raise_Clearing(this, new CollectionEventArgs(CollectionEventTypeEnum.cetClearing, -1, null));
			m_keys.Clear();
			m_modes.Clear();
			raise_Cleared(this, new CollectionEventArgs(CollectionEventTypeEnum.cetCleared, -1, null));
		}

		public virtual bool ContainsKey(LIString key)
		{
			return m_keys.Contains(key);
		}

		internal IMode GetItem(int index)
		{
			return m_modes[index];
		}

		internal int IndexOf(IMode item)
		{
			return m_modes.IndexOf(item);
		}
	}
}
