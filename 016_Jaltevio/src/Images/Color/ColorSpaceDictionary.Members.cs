using System;
using System.Collections.Generic;

using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.Images.Color
{
	/// <summary>
	/// The colour spaces, in the order they were added and keyed by their symbols: each change
	/// raises the dictionary's "ing" event (a handler may deny it by clearing AllowChange) and then
	/// its "ed" event.
	/// </summary>
	public partial class ColorSpaceDictionary
	{
		private List<KeyValuePair<string, IColorSpace>> m_items = new List<KeyValuePair<string, IColorSpace>>();

		/// <summary>
		/// Creates an empty dictionary.
		/// </summary>
		public ColorSpaceDictionary()
		{
			m_values = new ValuesCollection(this);
			// The handle is made at once: subscribing to the dictionary's events goes through it.
			GC.KeepAlive(ProxyHandle);
		}

		public virtual int Count
		{
			get { return m_items.Count; }
		}

		public virtual string[] Keys
		{
			get { return m_items.ConvertAll(p => p.Key).ToArray(); }
		}

		/// <summary>
		/// The colour space of the symbol given; setting it replaces the space of that symbol, or
		/// adds it.
		/// </summary>
		public virtual IColorSpace this[string key]
		{
			get
			{
				int index = IndexOfKey(key);
				if (index < 0)
				{
					throw new KeyNotFoundException(string.Format(Library.LocalizedString("Color space '{0}' not found"), key));
				}
				return m_items[index].Value;
			}
			set
			{
				int index = IndexOfKey(key);
				if (index < 0)
				{
					Add(key, value);
					return;
				}
				CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, key, value, m_items[index].Value);
				raise_ItemChanging(this, e);
				if (e.AllowChange == false)
				{
					throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
				}
				m_items[index] = new KeyValuePair<string, IColorSpace>(key, value);
				e.EventType = CollectionEventTypeEnum.cetItemChanged;
				raise_ItemChanged(this, e);
			}
		}

		public virtual bool ContainsKey(string key)
		{
			return IndexOfKey(key) >= 0;
		}

		/// <summary>
		/// Adds a colour space under its symbol.
		/// </summary>
		public virtual void Add(IColorSpace value)
		{
			Add(value.Symbol, value);
		}

		/// <summary>
		/// Adds a colour space under the key given; a key already present is an error.
		/// </summary>
		public virtual void Add(string key, IColorSpace value)
		{
			if (IndexOfKey(key) >= 0)
			{
				throw new ArgumentException(string.Format(Library.LocalizedString("Color space '{0}' already exists"), key));
			}
			CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, key, value);
			raise_ItemAdding(this, e);
			if (e.AllowChange == false)
			{
				throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
			}
			m_items.Add(new KeyValuePair<string, IColorSpace>(key, value));
			e.EventType = CollectionEventTypeEnum.cetItemAdded;
			raise_ItemAdded(this, e);
		}

		public virtual bool Remove(string key)
		{
			int index = IndexOfKey(key);
			if (index < 0)
			{
				return false;
			}
			CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, key, m_items[index].Value);
			raise_ItemRemoving(this, e);
			if (e.AllowChange == false)
			{
				throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), e.DenialDescription));
			}
			m_items.RemoveAt(index);
			e.EventType = CollectionEventTypeEnum.cetItemRemoved;
			raise_ItemRemoved(this, e);
			return true;
		}

		public virtual void Clear()
		{
			if (m_items.Count == 0)
			{
				return;
			}
			CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
			raise_Clearing(this, e);
			if (e.AllowChange == false)
			{
				throw new global::System.Exception(String.Format(Library.LocalizedString("Collection clearing denied: {0}"), e.DenialDescription));
			}
			m_items.Clear();
			e.EventType = CollectionEventTypeEnum.cetCleared;
			raise_Cleared(this, e);
		}

		internal IColorSpace GetItem(int index)
		{
			return m_items[index].Value;
		}

		internal int IndexOf(IColorSpace item)
		{
			return m_items.FindIndex(p => p.Value == item);
		}

		private int IndexOfKey(string key)
		{
			return m_items.FindIndex(p => p.Key == key);
		}
	}
}
