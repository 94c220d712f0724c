/*
 * Attribute, repeatable on one target, that carries one string given to its constructor and
 * exposes it read-only as Name.
 */
using System;

namespace Jaltevio.System.Functions
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class Name32Attribute : Attribute
    {
        private string m_name;

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public Name32Attribute(string name)
        {
            m_name = name;
        }
    }
}
