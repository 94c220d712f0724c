/*
 * Enumerates the non-null items of a weak-reference list. The constructor joins the collection's
 * shared open-enumerator count and records the count and generation. MoveNext and Current throw
 * once the collection is dirty or its generation changes. Only Dispose lowers the open-enumerator
 * count again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Jaltevio.System.Collections.Generic
{
	/// <summary>
	/// 表示一种集合，此集合将组件保持在它们的 <see cref="WeakReference"/> 值内，而不增加其引用计数，以便可以收集它们。
	/// </summary>
	/// <typeparam name="T_Item">包含在集合中的对象的类型。</typeparam>
	public partial class WeakCollectionImpl<T_Item>:
		global::System.Collections.Generic.List<WeakReference>,
		global::System.Collections.Generic.IList<T_Item>
	{
		partial class Enumerator: global::System.Collections.Generic.IEnumerator<T_Item>
		{
			private WeakCollectionImpl<T_Item> m_collection;
			private int m_index;
			private int m_count;
			private int m_generation;
			private T_Item m_currentItem;

			public Enumerator(WeakCollectionImpl<T_Item> collection)
			{
				m_collection = collection;
				// Compress runs before the count is taken, so m_count matches the compacted list;
				// it is skipped while another enumerator is open, as its count must stay valid.
				if (collection.m_enumeratorCount == 0)
					collection.Compress();
				// The check above runs before this increment, so the first enumerator to open
				// still compacts.
				m_collection.m_enumeratorCount++;
				m_index = 0;
				m_count = m_collection.Count;
				m_generation = m_collection.m_generation;
				GC.KeepAlive(this);
			}

			private void DetachFromCollection()
			{
				m_collection.m_enumeratorCount--;
				m_collection = null;
			}

			public virtual bool MoveNext()
			{
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new InvalidOperationException();
				}
				if (m_index < m_count)
				{
					// Null items from the IList<T_Item> indexer are skipped. For example, with
					// m_count 2 and both items null, m_index reaches 2 and the method returns
					// false.
					while ((m_currentItem = ((global::System.Collections.Generic.IList<T_Item>)m_collection)[ m_index ]) == null)
					{
						if (++m_index >= m_count)
						{
							return false;
						}
					}
					// m_index now points past the returned item, so the next call resumes after
					// it.
					m_index++;
					return true;
				}
				return false;
			}

			public virtual void Reset()
			{
			}

			public T_Item Current
			{
				get { return GetCurrent(); }
			}

			object global::System.Collections.IEnumerator.Current
			{
				get { return GetCurrent(); }
			}

			private T_Item GetCurrent()
			{
				// A null m_currentItem also throws, so reading Current before a successful
				// MoveNext fails.
				if ((m_currentItem != null) && !m_collection.m_dirty && m_collection.m_generation == m_generation)
				{
					return m_currentItem;
				}
				throw new InvalidOperationException();
			}

			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					DetachFromCollection();
				}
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
