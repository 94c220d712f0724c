/*
 * A method attribute, repeatable per method, holding an argument index plus an IsOutput flag and a
 * Filter string, both set as named properties.
 */
using System;
using System.Runtime.CompilerServices;

namespace Jaltevio.System
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class FileNameAttribute : Attribute
    {
        #region Fields

        private int m_argumentIndex;
        private bool m_isOutput;
        private string m_filter;

        #endregion

        #region Construction

        /// <summary>
        /// Only the index is set here; IsOutput starts false and Filter null unless a usage names
        /// them, as in [FileName(1, IsOutput = true)].
        /// </summary>
        public FileNameAttribute(int argumentIndex)
        {
            m_argumentIndex = argumentIndex;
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

        public bool IsOutput
        {
            get
            {
                return m_isOutput;
            }
            set
            {
                m_isOutput = value;
            }
        }

        public string Filter
        {
            get
            {
                return m_filter;
            }
            set
            {
                m_filter = value;
            }
        }
        #endregion
    }
}
