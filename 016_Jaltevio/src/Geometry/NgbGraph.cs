/*
 * Adds managed enumeration and copying to NgbGraph on top of Count and the indexer. Enumerators
 * snapshot Count and a generation number. MoveNext and Current throw InvalidOperationException
 * once the graph is marked dirty or a newer generation has begun.
 */
namespace Jaltevio.Geometry
{
	using global::System.Collections.Generic;

	public partial class NgbGraph
	{
		/// <summary>
		/// When true, every live enumerator fails on its next MoveNext or Current, and the next
		/// GetEnumerator starts a new generation.
		/// </summary>
		private bool m_dirty;
		/// <summary>
		/// Incremented only when an enumerator is requested while dirty. This invalidates every
		/// enumerator that was created under the old value.
		/// </summary>
		private int m_generation;

		/// <summary>
		/// Copies all items into a, starting at a[index]. With Count 3 and index 2, a[2..4]
		/// receives items 0, 1 and 2.
		/// </summary>
		public virtual void CopyTo(ICoordinates[] a, int index)
		{
			int count = Count;
			int i;
			for (i = 0; i < count; i++)
			{
				a[index + i] = this[i];
			}
		}

		public virtual bool IsReadOnly => false;

		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetUntypedEnumerator();
		}

		public virtual IEnumerator<ICoordinates> GetEnumerator()
		{
			// Example: an enumerator created at generation 0 keeps 0. Once dirty, a new
			// GetEnumerator sets 1 and clears the flag, and the old enumerator still throws
			// because 0 differs from 1.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		internal class Enumerator : IEnumerator<ICoordinates>
		{
			int m_index;
			int m_count;
			int m_generation;
			NgbGraph m_collection;

			public Enumerator(NgbGraph collection)
			{
				this.m_index = -1;
				// Count is captured once, so the enumerator walks exactly that many indexes even
				// if Count reads differently later.
				this.m_count = collection.Count;
				this.m_generation = collection.m_generation;
				this.m_collection = collection;
			}

			ICoordinates IEnumerator<ICoordinates>.Current => this.GetCurrent();

			public virtual object Current => this.GetCurrent();

			public virtual bool MoveNext()
			{
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new global::System.InvalidOperationException();
				}

				// Pre-increment moves from -1 to 0 on the first call. With a count of 3 this
				// returns true three times, then false.
				return ++m_index < m_count;
			}

			public virtual void Reset()
			{
				// Only the position is rewound. The generation stays as captured, so Reset cannot
				// revive an invalidated enumerator.
				m_index = -1;
			}

			private ICoordinates GetCurrent()
			{
				var index = m_index;

				// Current is valid only between a successful MoveNext and the end. Before the
				// first MoveNext (index -1) or after the last, it throws.
				if (index >= 0 && index < m_count
					&& m_collection.m_dirty == false && m_collection.m_generation == m_generation)
					return m_collection[index];

				throw new global::System.InvalidOperationException();
			}

			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				global::System.GC.SuppressFinalize(this);
				global::System.GC.KeepAlive(this);
			}
		}
	}
}
