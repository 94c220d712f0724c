/*
 * Wraps a standard generic dictionary and adds three things: an optional list of values kept in
 * insertion order ("historical access"), vetoable change events, and XML serialization. Add,
 * Remove, the key indexer's setter and Clear all follow the same steps. They build event arguments
 * only when a handler is registered, fire the "-ing" event and throw if it is refused, update both
 * stores, fire the "-ed" event, and dispose the arguments. WriteXml emits items in insertion order
 * when history is kept. ReadXml clears the dictionary and rebuilds it through AddItem, so the
 * events also fire while loading. m_lastType is shared between writing and reading so that a Type
 * attribute is only recorded when the item type changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Collections;

namespace Jaltevio.System.Collections.Generic
{
	/// <summary>
	/// Implements a dictionary of items each referenced by a key
	/// </summary>
	public class Dictionary<K, V>: IDictionaryEx<K, V>, ISerializable, ICollectionEvents
	{
		/// <summary>
		/// Primary store: lookups, Count, Keys, Values and enumeration all read from it, so its
		/// order, not the history order, is what enumerators see.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<K, V> m_dictionary = new global::System.Collections.Generic.Dictionary<K, V>();
		private bool m_historicalAccess;
		/// <summary>
		/// Exists only when historicalAccess was true; Add, Remove, the key indexer's setter and
		/// Clear keep it in step with m_dictionary.
		/// </summary>
		private List<V> m_collection;
		/// <summary>
		/// Element and attribute names used by the XML writer and reader; both sides must use the
		/// same values for a round trip.
		/// </summary>
		private string m_itemName = "Item";
		private string m_itemsName = "Items";
		private string m_keyName = "Key";
		
		/// <summary>
		/// Type of the last item written or read; WriteXml and ReadXml reset it to null before they
		/// begin.
		/// </summary>
		protected global::System.Type m_lastType;

		/// <summary>
		/// Each holder stays null until its first subscriber, and the mutation methods test for
		/// null to skip building event arguments.
		/// </summary>
		private WeakMulticastDelegate m_itemAdding;
		private WeakMulticastDelegate m_itemAdded;
		private WeakMulticastDelegate m_itemChanging;
		private WeakMulticastDelegate m_itemChanged;
		private WeakMulticastDelegate m_itemRemoving;
		private WeakMulticastDelegate m_itemRemoved;
		private WeakMulticastDelegate m_clearing;
		private WeakMulticastDelegate m_cleared;

		#region Constructors

		/// <summary>
		/// Constructs a dictionary, with or without historical access capabilities
		/// </summary>
		public Dictionary(bool historicalAccess)
		{
			m_historicalAccess = historicalAccess;
			if(m_historicalAccess)
			{
				m_collection = new List<V>();
			}
		}

		/// <summary>
		/// Constructs a dictionary, without historical access capabilities
		/// </summary>
		public Dictionary():this(false)
		{
		}
		#endregion

		#region Events
		/// <summary>
		/// Every event below uses the same accessors: add creates the holder on first use, and
		/// remove is ignored if nobody ever subscribed.
		/// </summary>
		public event CollectionEventHandler ItemAdding
		{
			add
			{
				if(m_itemAdding == null)
				{
					m_itemAdding = new WeakMulticastDelegate();
				}
				m_itemAdding.Add(value);
			}
			remove
			{
				if(m_itemAdding != null)
				{
					m_itemAdding.Remove(value);
				}
			}
		}

		public event CollectionEventHandler ItemAdded
		{
			add
			{
				if(m_itemAdded == null)
				{
					m_itemAdded = new WeakMulticastDelegate();
				}
				m_itemAdded.Add(value);
			}
			remove
			{
				if(m_itemAdded != null)
				{
					m_itemAdded.Remove(value);
				}
			}
		}

		public event CollectionEventHandler ItemChanging
		{
			add
			{
				if(m_itemChanging == null)
				{
					m_itemChanging = new WeakMulticastDelegate();
				}
				m_itemChanging.Add(value);
			}
			remove
			{
				if(m_itemChanging != null)
				{
					m_itemChanging.Remove(value);
				}
			}
		}

		public event CollectionEventHandler ItemChanged
		{
			add
			{
				if(m_itemChanged == null)
				{
					m_itemChanged = new WeakMulticastDelegate();
				}
				m_itemChanged.Add(value);
			}
			remove
			{
				if(m_itemChanged != null)
				{
					m_itemChanged.Remove(value);
				}
			}
		}

		public event CollectionEventHandler ItemRemoving
		{
			add
			{
				if(m_itemRemoving == null)
				{
					m_itemRemoving = new WeakMulticastDelegate();
				}
				m_itemRemoving.Add(value);
			}
			remove
			{
				if(m_itemRemoving != null)
				{
					m_itemRemoving.Remove(value);
				}
			}
		}

		public event CollectionEventHandler ItemRemoved
		{
			add
			{
				if(m_itemRemoved == null)
				{
					m_itemRemoved = new WeakMulticastDelegate();
				}
				m_itemRemoved.Add(value);
			}
			remove
			{
				if(m_itemRemoved != null)
				{
					m_itemRemoved.Remove(value);
				}
			}
		}

		public event CollectionEventHandler Clearing
		{
			add
			{
				if(m_clearing == null)
				{
					m_clearing = new WeakMulticastDelegate();
				}
				m_clearing.Add(value);
			}
			remove
			{
				if(m_clearing != null)
				{
					m_clearing.Remove(value);
				}
			}
		}

		public event CollectionEventHandler Cleared
		{
			add
			{
				if(m_cleared == null)
				{
					m_cleared = new WeakMulticastDelegate();
				}
				m_cleared.Add(value);
			}
			remove
			{
				if(m_cleared != null)
				{
					m_cleared.Remove(value);
				}
			}
		}
		#endregion

		#region Public interface

		#region Information
		/// <summary>
		/// Number of items in the collection
		/// </summary>
		public int Count { get { return m_dictionary.Count; } }

		public string KeyName
		{
			get { return m_keyName; }
			set { m_keyName = value; }
		}

		public string ItemName
		{
			get { return m_itemName; }
			set
			{
				m_itemName = value;
				// Setting ItemName also overwrites ItemsName with a plain "s" plural, e.g. "Node"
				// gives "Nodes", so ItemsName must be set afterwards to override it.
				m_itemsName = m_itemName + "s";
			}
		}

		public string ItemsName
		{
			get { return m_itemsName; }
			set { m_itemsName = value; }
		}

		/// <summary>
		/// Indicates wether the specified key is in the collection or not
		/// </summary>
		public bool ContainsKey(K key)
		{
			return m_dictionary.ContainsKey(key);
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Gets or sets the item indexed by its key
		/// </summary>
		public virtual V this[K key]
		{
			get
			{
				if(!this.ContainsKey(key))
				{
					// A missing key raises the library exception naming the key and the runtime
					// class, instead of the framework's KeyNotFoundException.
					throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Invalid dictionary key '{0}' ({1})"), key, this.GetType().FullName));
				}

				return(m_dictionary[key]);
			}
			set
			{
				// The old value is read first, so setting a key that is not present throws from
				// the underlying dictionary; this setter cannot add new keys.
				V oldItem = m_dictionary[key];

				CollectionEventArgs args = null;
				try
				{
					if(m_itemChanging != null || m_itemChanged!=null)
					{
						// One args object carries the key, new value and old value to both the
						// Changing and Changed handlers.
						args = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, key, value, oldItem);
					}

					if(this.m_itemChanging!=null)
					{
						this.m_itemChanging.Invoke(new object[] {this, args});
						// A handler refuses by clearing AllowChange; the throw happens before
						// either store is touched, and the finally block still disposes args.
						if(!args.AllowChange)
						{
							throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Dictionary item modification denied : {0}"), args.DenialDescription));
						}
					}

					m_dictionary[key] = value;
					
					if(m_historicalAccess)
					{
						// The new value takes the history slot of the first element equal to the
						// old value, so its position in insertion order is kept.
						m_collection[m_collection.IndexOf(oldItem)] = value;
					}

					if(this.m_itemChanged!=null)
					{
						args.EventType = CollectionEventTypeEnum.cetItemChanged;
						this.m_itemChanged.Invoke(new object[] {this, args});
					}
				}
				finally
				{
					if(args!=null)
					{
						((IDisposable)args).Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Gets the item added at the specified index (historical access needed)
		/// </summary>
		public virtual V this[uint index]
		{
			get
			{
				CheckHistoricalAccess();
				// The index is a position in insertion order: after Add a, b, c and Remove b,
				// index 1 returns c's value.
				return(m_collection[(int)index]);
			}
		}
		#endregion

		#region Item management
		/// <summary>
		/// Adds an item to the dictionary
		/// </summary>
		public virtual void Add(K key, V item)
		{
			CollectionEventArgs args = null;
			try
			{
				if(m_itemAdding != null || m_itemAdded!=null)
				{
					args = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, key, item);
				}

				if(this.m_itemAdding!=null)
				{
					this.m_itemAdding.Invoke(new object[] {this, args});
					if(!args.AllowChange)
					{
						throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Dictionary item insertion denied: {0}"), args.DenialDescription));
					}
				}

				// A duplicate key throws here, after ItemAdding handlers have run but before the
				// history list is touched, so both stores stay consistent.
				m_dictionary.Add(key, item);
				
				if(m_historicalAccess)
				{
					m_collection.Add(item);
				}

				if(this.m_itemAdded!=null)
				{
					args.EventType = CollectionEventTypeEnum.cetItemAdded;
					this.m_itemAdded.Invoke(new object[] {this, args});
				}
			}
			finally
			{
				if(args!=null)
				{
					((IDisposable)args).Dispose();
				}
			}
		}

		/// <summary>
		/// Removes an item from the dictionary
		/// </summary>
		/// <returns>Returns true if the removal was successful, false otherwise</returns>
		public virtual bool Remove(K key)
		{
			// A missing key returns false without firing any event.
			if(!this.ContainsKey(key))
			{
				return false;
			}

			V storedValue = m_dictionary[key];
			CollectionEventArgs args = null;
			try
			{
				if(m_itemRemoving != null || m_itemRemoved!=null)
				{
					args = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, key, storedValue);
				}

				if(this.m_itemRemoving!=null)
				{
					this.m_itemRemoving.Invoke(new object[] {this, args});
					if(!args.AllowChange)
					{
						throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Dictionary item removal denied: {0}"), args.DenialDescription));
					}
				}

				// Handlers run before this point and the key may be gone by now; false is then
				// returned, Removed is not fired, and finally still disposes args.
				if(!m_dictionary.Remove(key))
				{
					return false;
				}

				if(m_historicalAccess)
				{
					// Removes the first history element equal to the stored value.
					m_collection.Remove(storedValue);
				}

				if(this.m_itemRemoved!=null)
				{
					args.EventType = CollectionEventTypeEnum.cetItemRemoved;
					m_itemRemoved.Invoke(new object[] {this, args});
				}
			}
			finally
			{
				if(args!=null)
				{
					((IDisposable)args).Dispose();
				}
			}
			return true;
		}

		public bool TryGetValue(K key, out V value)
		{
			return m_dictionary.TryGetValue(key, out value);
		}

		public global::System.Collections.Generic.ICollection<K> Keys =>m_dictionary.Keys;
		public global::System.Collections.Generic.ICollection<V> Values => m_dictionary.Values;

		/// <summary>
		/// Clears the whole table content
		/// </summary>
		public void Clear()
		{
			CollectionEventArgs args = null;
			if(this.m_clearing != null || this.m_cleared!=null)
			{
				// No single item is involved, so the args carry -1 as key and null as item.
				args = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing, -1L, null);
			}

			if(this.m_clearing!=null)
			{
				this.m_clearing.Invoke(new object[] {this, args});
				if(!args.AllowChange)
				{
					throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Dictionary clearing: {0}"), args.DenialDescription));
				}

				//should prepare for ending, but clearing still needs to be performed
				args.EventType = CollectionEventTypeEnum.cetClearing2;
				// After all handlers approved, they are called a second time with cetClearing2, so
				// a handler can tell the approval phase from the final notice by EventType.
				this.m_clearing.Invoke(new object[] {this, args});
			}

			m_dictionary.Clear();
			if(m_historicalAccess)
			{
				m_collection.Clear();
			}

			if(this.m_cleared!=null)
			{
				// args is non-null here because it is created whenever m_cleared is set.
				args.EventType = CollectionEventTypeEnum.cetCleared;
				this.m_cleared.Invoke(new object[] {this, args});
			}
		}		
		#endregion

		#region Enumerators
		IEnumerator IEnumerable.GetEnumerator()
		{
			return(m_dictionary.GetEnumerator());
		}
		#endregion

		#region IDictionary implementation
		global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<K, V>> global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<K, V>>.GetEnumerator()
		{
			return (m_dictionary as global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<K, V>>).GetEnumerator();
		}

		void global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>.Add(global::System.Collections.Generic.KeyValuePair<K, V> pair)
		{
			Add(pair.Key, pair.Value);
		}

		bool global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>.Contains(global::System.Collections.Generic.KeyValuePair<K, V> pair)
		{
			return (m_dictionary as global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>).Contains(pair);
		}

		void global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>.CopyTo(global::System.Collections.Generic.KeyValuePair<K, V>[] array, int arrayIndex)
		{
			(m_dictionary as global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>).CopyTo(array, arrayIndex);
		}

		bool global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>.Remove(global::System.Collections.Generic.KeyValuePair<K, V> pair)
		{
			// A pair is removed only if both key and value match; it then goes through Remove(K),
			// so removal events fire and the history is updated.
			if(!(m_dictionary as global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>).Contains(pair))
			{
				return false;
			}
			return Remove(pair.Key);
		}

		int global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>.Count
		{
			get { return (m_dictionary as global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>).Count; }
		}

		bool global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>.IsReadOnly
		{
			get { return (m_dictionary as global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<K, V>>).IsReadOnly; }
		}
		#endregion

		/// <summary>
		/// Linear scan returning the first key, in Keys order, whose value equals the argument
		/// under the default comparer; with no match it throws instead of returning a default key.
		/// </summary>
		public virtual K Key(V value)
		{
			foreach(K k in Keys)
			{
				if(global::System.Collections.Generic.EqualityComparer<V>.Default.Equals(this[k], value))
				{
					return(k);
				}
			}
			throw new Jaltevio.System.Exception(String.Format(Library.LocalizedString("The dictionary does not contain value: {0}"), value));
		}

		public virtual K StringToKey(string str)
		{
			// Enums go through Enum.Parse; any other key type goes through Convert.ChangeType,
			// e.g. "42" with int keys gives 42.
			if(typeof(K).IsEnum )
			{
				return (K)Enum.Parse(typeof(K), str);
			}
			else
			{
				return (K)Convert.ChangeType(str, typeof(K));
			}
		}
		#endregion

		#region Internals
		private void CheckHistoricalAccess()
		{
			if(!m_historicalAccess)
			{
				throw new Jaltevio.System.Exception(Library.LocalizedString("this dictionary does not support historical access"));
			}
		}
		#endregion

        #region Xml Serialization
        public virtual void WriteXml(XmlWriter w)
		{
			// Resetting the last type makes the first written item always carry a Type attribute.
			m_lastType = null;
			w.WriteStartElement(ItemsName);

			if(m_historicalAccess)
			{
				// Tracks keys already emitted so equal values map to distinct keys: with a→x, b→x
				// and history [x, x], the first pass picks a and the second b.
				List<K> written = new List<K>();
				foreach(V item in m_collection)
				{
					K itemKey = default(K);
					foreach(K k in Keys)
					{
						if(!written.Contains(k) && global::System.Collections.Generic.EqualityComparer<V>.Default.Equals(this[k], item))
						{
							itemKey = k;
							break;
						}
					}
					written.Add(itemKey);
					WriteXmlItem(w, itemKey);
				}
			}
			else
			{
				// Without history, items are written in the underlying dictionary's key order.
				foreach(K key in Keys)
				{
					WriteXmlItem(w, key);
				}
			}

			w.WriteEndElement();
		}

		public virtual void ReadXml(XmlReader r)
		{
			// Clear fires the Clearing and Cleared events and can be refused like any other clear.
			Clear();

			m_lastType = null;
			
			// An empty Items element is consumed and leaves the dictionary empty.
			if(r.IsEmptyElement)
			{
				r.ReadStartElement(ItemsName);
				return;
			}
			
			r.ReadStartElement(ItemsName);
			while(r.NodeType != XmlNodeType.EndElement)
			{
				XmlTextReader reader = Jaltevio.System.Xml.Helper.GetOuterXmlReader(r);

				K key;
				V item = ReadXmlItem(reader, out key);
				// A null item from ReadXmlItem is not added.
				if(item!=null)
				{
					// Goes through the overridable AddItem; the default calls Add, so events fire
					// and a repeated key throws.
					AddItem(key, item);
				}
			}

			r.ReadEndElement();
		}

		protected virtual void WriteXmlItem(XmlWriter w, K key)
		{
			// A missing key throws here through the key indexer.
			V item = this[key];
			// A null value has no type or value to record, so it is not written.
			if(item == null)
			{
				return;
			}

			WriteXmlItemStartElement(item, ItemName, w);

			// The key is written with ToString and read back with StringToKey, so both must agree,
			// e.g. enum names.
			w.WriteAttributeString(m_keyName, key.ToString());
			// The Type attribute is written only when the type differs from the previous item's:
			// for string, string, int, the first and third items get it.
			if(item.GetType()!=m_lastType)
			{
				w.WriteAttributeString("Type", item.GetType().FullName);
				m_lastType = item.GetType();
			}

			WriteXmlItemData(w, key);

			WriteXmlItemEndElement(item, ItemName, w);
		}

		protected virtual void WriteXmlItemStartElement(V item, string itemName, XmlWriter w)
		{
			w.WriteStartElement(itemName);
		}

		protected virtual void WriteXmlItemEndElement(V item, string itemName, XmlWriter w)
		{
			w.WriteEndElement();
		}

		protected virtual void WriteXmlItemData(XmlWriter w, K key)
		{
			V item = this[key];

			// ISerializable items write their own content inside the element; other values become
			// a Value attribute that ReadXmlItem converts back with Convert.ChangeType.
			if(item is ISerializable)
			{
				(item as ISerializable).WriteXml(w);
			}
			else
			{
				w.WriteAttributeString("Value", item.ToString());
			}
		}

		protected virtual V ReadXmlItem(XmlReader r, out K key)
		{
			V item = default(V) ;
			// Starting from the previous item's type lets items without a Type attribute reuse it,
			// matching the writer, which leaves that attribute out on repeats.
			global::System.Type t = m_lastType;
			
			string typeValue = r.GetAttribute("Type");
			string value = r.GetAttribute("Value");
			key = StringToKey(r.GetAttribute(KeyName));
			// Captured before ReadStartElement, because afterwards the reader has moved past the
			// start tag.
			bool isEmptyElement = r.IsEmptyElement;
			r.ReadStartElement(ItemName);

			if(!string.IsNullOrEmpty(typeValue))
			{
				t = Helper.GetType(typeValue);
				if(t == null)
				{
					throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Dictionary item type is unknown ({0})"), typeValue));
				}
			}

			if(t == null)
			{
				throw new Jaltevio.System.Exception(Library.LocalizedString("Dictionary item type is unknown"));
			}

			// The resolved type must be V or derive from it, or the item is rejected.
			if(!typeof(V).IsAssignableFrom(t))
			{
				throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Dictionary item type is not compatible ({0})"), t.FullName));
			}

			m_lastType = t;

			// A missing Value attribute leads to construction; Value="" converts only for strings,
			// giving "", while Value="" for another type such as int also leads to construction.
			if(string.IsNullOrEmpty(value) && (value == null || t != typeof(string)))
			{
				bool readXmlRequired;
				try
				{
					item = GetNewItem(key, t, r, out readXmlRequired);
				}
				catch(global::System.Exception e)
				{
					throw new global::System.Exception(string.Format(Library.LocalizedString("Failed to create dictionary item instance ({0}): {1}"), t.FullName, e.Message));
				}

				// Only a parameterless-constructed item still needs its data read from the
				// element.
				if(readXmlRequired)
				{
					ReadXmlItemData(item, r);
				}
			}
			else
			{
				item = (V)Convert.ChangeType(value, t);
			}

			if(!isEmptyElement)
			{
				// Leftover content is reported as a harmless warning and the reader is left where
				// it stands, without consuming the end tag.
				if(r.NodeType != XmlNodeType.EndElement)
				{
					Library.ErrorManager.Warn((IException)new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Element of type '{0}' has not been fully read (trailing data found)"), t.FullName)), WarningLevelEnum.wlHarmless, Library.LocalizedString("Serialization"));
				}
				else
				{
					r.ReadEndElement();
				}
			}

			return(item);
		}

		protected virtual V GetNewItem(K key, global::System.Type type, XmlReader r, out bool readXmlRequired)
		{
			V result = default(V);

			//The type exposes a XmlReader constructor
			global::System.Reflection.ConstructorInfo cxmlReader = null;
			// A constructor taking an XmlReader is preferred and reads its own data, so
			// readXmlRequired is false; otherwise the parameterless constructor is used and the
			// caller must fill the item.
			cxmlReader = type.GetConstructor( new global::System.Type[] {typeof(XmlReader)});
			if(cxmlReader!=null)
			{
				result = (V) cxmlReader.Invoke(new Object[] {r});
				readXmlRequired = false;
			}
			else
			{
				//Standard constructor
				result = (V)Activator.CreateInstance(type);
				readXmlRequired = true;
			}
			return result;
		}

		protected virtual void ReadXmlItemData(V item, XmlReader r)
		{
			// An item that is not ISerializable keeps its constructor state, since no data is read
			// into it.
			if(item is ISerializable)
			{
				(item as ISerializable).ReadXml(r);
			}
		}

		/// <summary>
		/// Overridable hook used by ReadXml for each loaded item; the default goes through Add with
		/// its events.
		/// </summary>
		protected virtual void AddItem(K key, V item)
		{
			Add(key, item);
		}
		#endregion
	}
}
