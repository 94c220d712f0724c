/*
 * Walks a ShapeSetCollection by position and reads each item through the collection's indexer. The
 * item count and the collection's generation are copied once at construction. Every MoveNext and
 * Current access checks the collection's m_dirty flag and generation against that copy and throws
 * InvalidOperationException on any mismatch. So an enumerator stops working once the collection is
 * marked dirty, or once a newer enumeration has been started after a change.
 */
namespace Jaltevio.Geometry
{
    partial class ShapeSetCollection
    {
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<IShapeSet>
        {
            private int m_index;

            /// <summary>
            /// Count as it was at construction, so items added later are never reached and the
            /// indexer is never asked for a slot past this bound.
            /// </summary>
            private int m_count;
            private int m_generation;

            private ShapeSetCollection m_collection;

            public Enumerator(ShapeSetCollection collection)
            {
                m_index = -1;
                m_count = collection.Count;
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            private void Release()
            {
            }

            IShapeSet global::System.Collections.Generic.IEnumerator<IShapeSet>.Current
            {
                get => GetCurrent();
            }

            public virtual object Current
            {
                get => GetCurrent();
            }

            /// <summary>
            /// The index advances before the bound check. With a count of 2, the calls return true
            /// (index 0), true (index 1), then false (index 2), and later calls keep raising the
            /// index and returning false.
            /// </summary>
            public virtual bool MoveNext()
            {
                if (m_collection.m_dirty == true || m_collection.m_generation != m_generation) { throw new global::System.InvalidOperationException(); }
                var next = (m_index + 1);
                m_index = next;
                return next < m_count ? true : false;
            }

            public virtual void Reset()
            {
                m_index = -1;
            }

            private IShapeSet GetCurrent()
            {
                // Current succeeds only when the index lies within the captured count and the
                // collection is neither dirty nor on another generation; before the first MoveNext
                // (index -1) or past the end it throws.
                var dirty = true;
                var index = m_index;
                if (index >= 0 && index < m_count)
                {
                    var collection = m_collection;
                    if (collection.m_dirty != dirty && collection.m_generation == m_generation)
                    {
                        var item = collection[index];
                        global::System.GC.KeepAlive(this);
                        return item;
                    }
                }
                throw new global::System.InvalidOperationException();
            }

            protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
            {
            }

            /// <summary>
            /// Dispose(bool) is empty, so disposing releases nothing and the enumerator still
            /// answers MoveNext afterward.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                global::System.GC.SuppressFinalize(this);
                global::System.GC.KeepAlive(this);
            }
        }
    }
}
