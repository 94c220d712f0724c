using System;

namespace Jaltevio.System
{
    /// <summary>
    /// Offers a list of names for one string argument of a method; with FixedList false the list
    /// only proposes names and others may be given. Several instances may tag the same method, one
    /// per argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class StringListAttribute : Attribute
    {
        private int m_argumentIndex;
        private string[] m_strings;

        public StringListAttribute(int argumentIndex, string[] strings)
        {
            m_argumentIndex = argumentIndex;
            m_strings = strings;
        }

        public int ArgumentIndex
        {
            get
            {
                return m_argumentIndex;
            }
        }

        public bool FixedList
        {
            get;
            set;
        }

        public string[] Strings
        {
            get
            {
                return m_strings;
            }
        }
    }
}
