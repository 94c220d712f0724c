/*
 * Position-based enumerator over a ValuesCollection: MoveNext advances an index that starts at -1,
 * and Current reads the collection at that index, throwing whenever the index lies outside 0 to
 * the count captured at construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Jaltevio.ObjectSets
{
	internal partial class ObjectDictionary
	{
		public partial class ValuesCollection
		{
			internal class Enumerator : IEnumerator<IObject>
			{
				private int m_index;

				private int m_count;

				private ObjectDictionary.ValuesCollection m_collection;

				IObject IEnumerator<IObject>.Current => GetCurrent();

				public virtual object Current => GetCurrent();

				public Enumerator(ObjectDictionary.ValuesCollection collection)
				{
					m_index = -1;
					// Count is captured once here, so later changes in the collection's size do
					// not move the bound used by MoveNext and GetCurrent.
					m_count = collection.Count;
					m_collection = collection;
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public virtual bool MoveNext()
				{
					int index = m_index + 1;
					m_index = index;
					// The index keeps growing past the end, so Current throws from then on until
					// Reset puts it back to -1.
					return index < m_count;
				}

				public virtual void Reset()
				{
					m_index = -1;
				}

				private IObject GetCurrent()
				{
					int index = m_index;
					if (index >= 0 && index < m_count)
					{
						IObject item = m_collection[index];
						GC.KeepAlive(this);
						return item;
					}
					throw new InvalidOperationException();
				}

				protected virtual void Dispose(bool disposing)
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
}
