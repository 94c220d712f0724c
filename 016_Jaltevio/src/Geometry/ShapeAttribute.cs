/*
 * An attribute that records three integer argument indices, given together through its only
 * constructor and readable, but not writable, afterward; nothing in it checks them or relates them
 * to each other.
 */
using System;

namespace Jaltevio.Geometry
{
    public class ShapeAttribute : Attribute
    {
        #region Fields

        private int m_argumentIndex;
        private int m_symmetriesArgumentIndex;
        private int m_symmetriesCenterProviderArgumentIndex;

        #endregion

        #region Construction

        /// <summary>
        /// All three indices are fixed here and no setter exists, so a usage must supply every one,
        /// as in [Shape(0, 1, 2)].
        /// </summary>
        public ShapeAttribute(int argumentIndex, int symmetriesArgumentIndex, int symmetriesCenterProviderArgumentIndex)
        {
            m_argumentIndex = argumentIndex;
            m_symmetriesArgumentIndex = symmetriesArgumentIndex;
            m_symmetriesCenterProviderArgumentIndex = symmetriesCenterProviderArgumentIndex;
        }

        #endregion

        #region Properties

        public int ArgumentIndex
        {
            get
            {
                return m_argumentIndex;
            }
        }

        public int SymmetriesArgumentIndex
        {
            get
            {
                return m_symmetriesArgumentIndex;
            }
        }

        public int SymmetriesCenterProviderArgumentIndex
        {
            get
            {
                return m_symmetriesCenterProviderArgumentIndex;
            }
        }

        #endregion
    }
}
