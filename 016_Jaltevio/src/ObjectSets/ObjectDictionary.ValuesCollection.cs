/*
 * Read-only IList view of an ObjectDictionary's values. Count, the indexer getter, Contains and
 * IndexOf are passed on to the dictionary, and every mutator calls ThrowReadOnly. Enumeration and
 * CopyTo go through the nested Enumerator, which reads this view by index, so each read ends in
 * the dictionary's GetItem by position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Jaltevio.ObjectSets
{
	internal partial class ObjectDictionary
	{
		public partial class ValuesCollection : IList<IObject>, IDisposable
		{
			private ObjectDictionary m_dictionary;

			public virtual int Count
			{
				get
				{
					int count = m_dictionary.Count;
					GC.KeepAlive(this);
					return count;
				}
			}

			public virtual bool IsReadOnly
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// Reports read-only; Add, Insert, Remove, RemoveAt, Clear and the indexer
					// setter all end in ThrowReadOnly.
					return true;
				}
			}

			public virtual IObject this[int index]
			{
				get
				{
					// Positional lookup is left to the dictionary; this view adds no bounds check
					// of its own.
					IObject item = m_dictionary.GetItem(index);
					GC.KeepAlive(this);
					return item;
				}
				set
				{
					ThrowReadOnly();
				}
			}

			public virtual void Add(IObject item)
			{
				ThrowReadOnly();
			}

			public virtual void Clear()
			{
				ThrowReadOnly();
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool Contains(IObject item)
			{
				bool result = m_dictionary.Contains(item);
				GC.KeepAlive(this);
				return result;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool Remove(IObject item)
			{
				ThrowReadOnly();
				// Not reached, because ThrowReadOnly always throws; it only satisfies the bool
				// signature.
				return false;
			}

			public virtual void CopyTo(IObject[] _array, int index)
			{
				IEnumerator<IObject> enumerator;
				int position;
				IObject item;
				// Space check, e.g. Count 3 and index 2 need an array of length 5 or more; a
				// length-4 array throws before anything is copied.
				int required = Count + index;
				if (_array.Length < required)
				{
					throw new Exception(Library.LocalizedString("Array is too small"));
				}
				position = index;
				enumerator = ((IEnumerable<IObject>)this).GetEnumerator();
				try
				{
					// Items land at index, index+1 and onward in enumeration order, which is
					// dictionary position order.
					while (enumerator.MoveNext())
					{
						item = enumerator.Current;
						_array[position] = item;
						position++;
					}
				}
				finally
				{
					if (enumerator != null)
					{
						// The enumerator is disposed even when a write into the array throws.
						enumerator.Dispose();
					}
				}
				GC.KeepAlive(this);
			}

			public virtual IEnumerator<IObject> GetEnumerator()
			{
				return new Enumerator(this);
			}

			public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
			{
				return new Enumerator(this);
			}

			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return GetUntypedEnumerator();
			}

			public virtual void Insert(int index, IObject item)
			{
				ThrowReadOnly();
			}

			public virtual int IndexOf(IObject item)
			{
				int result = m_dictionary.IndexOf(item);
				GC.KeepAlive(this);
				return result;
			}

			public virtual void RemoveAt(int index)
			{
				ThrowReadOnly();
			}

			internal ValuesCollection(ObjectDictionary dictionary)
			{
				m_dictionary = dictionary;
			}

			internal void ThrowReadOnly()
			{
				throw new Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}
	}
}
