/*
 * A method attribute, repeatable per method, pairing an argument index with an array of allowed
 * integer values.
 */
using System;

namespace Jaltevio.System
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EnumAttribute : Attribute
    {
        #region Fields

        private int m_argumentIndex;
        private int[] m_allowedValues;

        #endregion

        #region Construction

        public EnumAttribute(int argumentIndex, int[] allowedValues)
        {
            m_argumentIndex = argumentIndex;
            m_allowedValues = allowedValues;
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

        /// <summary>
        /// Returns the array the constructor received, not a copy, so changing its elements changes
        /// what every reader of this attribute instance sees.
        /// </summary>
        public int[] AllowedValues
        {
            get
            {
                return m_allowedValues;
            }
        }

        #endregion
    }
}
