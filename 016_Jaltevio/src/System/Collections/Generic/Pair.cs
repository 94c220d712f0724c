using System;

namespace Jaltevio.System.Collections.Generic {
    /// <summary>
    /// A pair of two objects; a pair of two typed objects.
    /// </summary>
    public struct Pair<T1, T2> {
        /// <summary>
        /// First object of a pair.
        /// </summary>
        public T1 First {
            get {
                return m_first;
            }
            set {
                m_first = value;
            }
        }

        private T1 m_first;

        /// <summary>
        /// Second object of a pair.
        /// </summary>
        public T2 Second	{
            get {
                return m_second;
            }
            set {
                m_second = value;
            }
        }

        private T2 m_second;

        /// <summary>
        /// Initializes a new Pair object from the two given 
        /// objects.
        /// </summary>
        /// <param name="first">First object of the pair.</param>
        /// <param name="second">Second object of the pair.</param>
        public Pair(T1 first, T2 second) {
            m_first = first;
            m_second = second;
        }

        /// <summary>
        /// String representation of a pair: (first;second). 
        /// Uses string representations returned by the ToString method of its elements.
        /// </summary>
        public override string ToString() {
            T2 second = m_second;
            T1 first = m_first;
            // Format slot 0 is the separator, so the output is "(first; second)" under the default
            // separator. The elements use their own ToString, not StringConversionHelper.
            return String.Format("({1}{0}{2})", StringConversionHelper.ListSeparator, first, second);
        }
    }
}
