using System;

namespace Jaltevio.ObjectSets {
    /// <summary>
    /// Database key as in the tables of data objects.
    /// </summary>
    public struct Key : IComparable {
        //Tagged version key of a data object.
        public long Value {
            // Comparison, equality and text all use this value alone.
            get {
                return m_value;
            }

            set {
                m_value = value;
            }
        }

        private long m_value;

        /// <summary>
        /// Initializes a new database Key object from a tagged version key.
        /// </summary>
        /// <param name="value">Value of the database key.</param>
        public Key(long value) {
            m_value = value;
        }

        /// <summary>
        /// The struct defines == and != but does not override Equals or GetHashCode.
        /// </summary>
        public static bool operator ==(Key left, Key right) {
            return (left.m_value == right.m_value);
        }

        public static bool operator !=(Key left, Key right) {
            return (left.m_value != right.m_value);
        }

        public static bool operator <(Key left, Key right) {
            return (left.m_value < right.m_value);
        }

        public static bool operator >(Key left, Key right) {
            return (left.m_value > right.m_value);
        }

        /// <summary>
        /// Equivalent to the long's ToString method.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            return m_value.ToString();
        }

        /// <summary>
        /// Compares the long values of the key objects.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj) {
            if (obj is IComparable) {
                // Any IComparable passes the check, so a non-Key such as an int throws
                // InvalidCastException at the cast. A null argument falls to the else branch and
                // throws NullReferenceException at obj.GetType().
                return (m_value.CompareTo(((Key) obj).m_value));
            } else {
                throw new Exception(String.Format(Library.LocalizedString("Key cannot be compared to objects of type {0}"), obj.GetType()));
            }
        }
    }
}
