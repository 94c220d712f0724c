/*
 * An attribute holding two argument indices, both set by the constructor and readable but not
 * writable afterward; AttributeUsage allows it on any target, but without AllowMultiple only once
 * per target.
 */
using System;

namespace Jaltevio.Geometry
{
    [AttributeUsage(AttributeTargets.All)]
    public class WarpPointsAttribute : Attribute
    {
        #region Fields

        private int m_argumentIndex;
        private int m_boundsProviderArgumentIndex;

        #endregion

        #region Construction

        /// <summary>
        /// Neither index is range-checked, so negative values are kept as given.
        /// </summary>
        public WarpPointsAttribute(int argumentIndex, int boundsProviderArgumentIndex)
        {
            m_argumentIndex = argumentIndex;
            m_boundsProviderArgumentIndex = boundsProviderArgumentIndex;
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

        public int BoundsProviderArgumentIndex
        {
            get
            {
                return m_boundsProviderArgumentIndex;
            }
        }

        #endregion
    }
}
