/*
 * An attribute pairing an argument index with a second index named for a maximum value, both fixed
 * by the constructor and read-only afterward; with no AttributeUsage, the .NET defaults apply: any
 * target, once per target.
 */
using System;

namespace Jaltevio.Images
{
    public class PaddingAttribute : Attribute
    {
        #region Fields

        private int m_argumentIndex;
        private int m_maxValueArgumentIndex;

        #endregion

        #region Construction

        public PaddingAttribute(int argumentIndex, int maxValueArgumentIndex)
        {
            m_argumentIndex = argumentIndex;
            m_maxValueArgumentIndex = maxValueArgumentIndex;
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

        public int MaxValueArgumentIndex
        {
            get
            {
                return m_maxValueArgumentIndex;
            }
        }

        #endregion
    }
}
