/*
 * Walks the collection by index, taking a snapshot of Count and of the collection's m_generation
 * at creation, and reads each item live through the collection's indexer. MoveNext and Current
 * throw InvalidOperationException while the collection's m_dirty flag is set or once its
 * generation differs from the snapshot.
 */
namespace Jaltevio.IO.Preview
{
	using Jaltevio.Interop;
	using System = global::System;
	using GC = global::System.GC;
	public partial class ThumbnailsGeneratorCollection
	{
		#region Enumerator
		
		internal class Enumerator : System.Collections.Generic.IEnumerator<IThumbnailsGenerator>
		{
			#region Fields
			private int m_index;
			/// <summary>
			/// Fixed at creation; Reset refreshes neither this nor the generation.
			/// </summary>
			private int m_count;
			private int m_generation;
			private ThumbnailsGeneratorCollection m_collection;
			#endregion
			public Enumerator(ThumbnailsGeneratorCollection collection)
			{
				m_index = -1;
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}
			#region IEnumerator<IThumbnailsGenerator> Members
			IThumbnailsGenerator System.Collections.Generic.IEnumerator<IThumbnailsGenerator>.Current
			{
				get { return GetCurrent(); }
			}
			#endregion
			#region IEnumerator Members
			public virtual object Current
			{
				get { return GetCurrent(); }
			}
			#endregion
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
				{
					throw new System.InvalidOperationException();
				}
				// The index keeps growing past the end, so every later call also returns false.
				int index = (m_index + 1);
				m_index = index;
				return (index < m_count);
			}
			public virtual void Reset()
			{
				m_index = -1;
			}
			private IThumbnailsGenerator GetCurrent()
			{
				const bool Dirty = true;
				int index = m_index;
				// Throws before the first MoveNext, when the index is -1, and after MoveNext has
				// returned false.
				if ((index >= 0) && (index < m_count))
				{
					ThumbnailsGeneratorCollection collection = m_collection;
					if (collection.m_dirty != Dirty && collection.m_generation == m_generation)
					{
						IThumbnailsGenerator returnValue = collection[index];
						GC.KeepAlive(this);
						return returnValue;
					}
				}
				throw new System.InvalidOperationException();
			}
			#region Dispose
			/// <summary>
			/// Holds no resources, so there is nothing to release.
			/// </summary>
			protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
			{
			}
			#endregion
			#region IDisposable Members
			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
				System.GC.KeepAlive(this);
			}
			#endregion
		}
		#endregion
	}
}
