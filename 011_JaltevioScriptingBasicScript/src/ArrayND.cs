namespace Jaltevio.Scripting.BasicScript
{
    /// <summary>
    /// An array of any number of dimensions as scripts pass it: the values with the last dimension
    /// varying fastest, and the lower and upper bound of each dimension. A 2 x 3 array with bounds
    /// 0..1 and 0..2 holds the value of (i, j) at m_values[i * 3 + j].
    /// </summary>
    public class ArrayND<T>
    {
        public T[] m_values;
        public int[] m_loBounds;
        public int[] m_hiBounds;
        /// <summary>
        /// The number of elements along each dimension: upper bound - lower bound + 1.
        /// </summary>
        public int[] m_sizes;

        public ArrayND(T[] values, int[] loBounds, int[] hiBounds)
        {
            m_values = values;
            m_loBounds = loBounds;
            m_hiBounds = hiBounds;
            m_sizes = new int[loBounds.Length];
            for (int dimension = 0; dimension < loBounds.Length; ++dimension)
                m_sizes[dimension] = hiBounds[dimension] - loBounds[dimension] + 1;
        }
    }
}
