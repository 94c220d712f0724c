using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.ObjectSets
{
	/// <summary>
	/// The dictionary part of ObjectDictionary: the objects of an object set by key, in the order
	/// they were added. Removing an object drops its values from every attribute.
	/// </summary>
	internal partial class ObjectDictionary
	{
		private List<Key> m_keys = new List<Key>();
		private long m_capacity;
		private bool m_disableEvents;

		internal unsafe ObjectDictionary(IObjectSet objectSet)
			: this((global::Jaltevio.Interop.Template.NativeObject3*)null)
		{
			m_objectSet = objectSet;
		}

		public virtual IObjectSet ObjectSet
		{
			get
			{
				return m_objectSet;
			}
		}

		public virtual int Count
		{
			get
			{
				return m_keys.Count;
			}
		}

		public virtual Key[] Keys
		{
			get
			{
				return m_keys.ToArray();
			}
		}

		/// <summary>
		/// Room kept for that many objects; never less than the objects held.
		/// </summary>
		public virtual long Capacity
		{
			get
			{
				return global::System.Math.Max(m_capacity, m_keys.Count);
			}
			set
			{
				m_capacity = value;
			}
		}

		/// <summary>
		/// The object of that key, or null.
		/// </summary>
		public virtual IObject this[Key key]
		{
			get
			{
				IObject item;
				return m_objects.TryGetValue(key, out item) ? item : null;
			}
			set
			{
				if (m_objects.ContainsKey(key))
				{
					Remove(key);
				}
				Add(key, value);
			}
		}

		/// <summary>
		/// Adds the object under key; a key already there throws.
		/// </summary>
		public virtual void Add(Key key, IObject value)
		{
			if (m_objects.ContainsKey(key))
			{
				throw new global::System.Exception(string.Format(Library.LocalizedString("Key {0} already exists"), key));
			}
			Raise(CollectionEventTypeEnum.cetItemAdding, key, value);
			m_objects.Add(key, value);
			m_keys.Add(key);
			Raise(CollectionEventTypeEnum.cetItemAdded, key, value);
		}

		public virtual void Add(Key key)
		{
			Add(key, new Object(m_objectSet, key));
		}

		/// <summary>
		/// Adds an object under the key after the greatest one held (1 for the first; 0 is the
		/// background of a label image).
		/// </summary>
		public virtual Key Add()
		{
			long value = 1;
			foreach (Key key in m_keys)
			{
				if (key.Value >= value)
				{
					value = key.Value + 1;
				}
			}
			Key newKey = new Key(value);
			Add(newKey);
			return newKey;
		}

		public virtual bool Remove(Key key)
		{
			IObject item;
			if (!m_objects.TryGetValue(key, out item))
			{
				return false;
			}
			Raise(CollectionEventTypeEnum.cetItemRemoving, key, item);
			m_objects.Remove(key);
			m_keys.Remove(key);
			DropValues(key);
			Raise(CollectionEventTypeEnum.cetItemRemoved, key, item);
			return true;
		}

		public virtual void Clear()
		{
			if (!m_disableEvents)
			{
				raise_Clearing(this, new CollectionEventArgs(CollectionEventTypeEnum.cetClearing));
			}
			foreach (Key key in m_keys)
			{
				DropValues(key);
			}
			m_objects.Clear();
			m_keys.Clear();
			if (!m_disableEvents)
			{
				raise_Cleared(this, new CollectionEventArgs(CollectionEventTypeEnum.cetCleared));
			}
		}

		public virtual bool ContainsKey(Key key)
		{
			return m_objects.ContainsKey(key);
		}

		public virtual bool DisableEvents
		{
			get
			{
				return m_disableEvents;
			}
			set
			{
				m_disableEvents = value;
			}
		}

		internal IObject GetItem(int index)
		{
			return m_objects[m_keys[index]];
		}

		internal int IndexOf(IObject item)
		{
			return item == null ? -1 : m_keys.IndexOf(item.Key);
		}

		private void DropValues(Key key)
		{
			if (m_objectSet == null)
			{
				return;
			}
			foreach (IAttribute attribute in m_objectSet.Attributes.Values)
			{
				Attribute column = attribute as Attribute;
				if (column != null)
				{
					column.RemoveValue(key);
				}
			}
		}

		private void Raise(CollectionEventTypeEnum eventType, Key key, IObject item)
		{
			if (m_disableEvents)
			{
				return;
			}
			CollectionEventArgs e = new CollectionEventArgs(eventType, key, item);
			switch (eventType)
			{
				case CollectionEventTypeEnum.cetItemAdding:
					raise_ItemAdding(this, e);
					break;
				case CollectionEventTypeEnum.cetItemAdded:
					raise_ItemAdded(this, e);
					break;
				case CollectionEventTypeEnum.cetItemRemoving:
					raise_ItemRemoving(this, e);
					break;
				case CollectionEventTypeEnum.cetItemRemoved:
					raise_ItemRemoved(this, e);
					break;
			}
		}
	}
}
