/*
 * Attribute that records two integer positions, an argument index and the index of its
 * axes-provider argument, both fixed by the constructor and read-only. With no AttributeUsage
 * applied, .NET's defaults hold: any target, at most once per target.
 */
using System;

namespace Jaltevio.Geometry
{
    public class AxesProviderAttribute : Attribute
    {
        private int m_argumentIndex;
        private int m_axesProviderArgumentIndex;

        public int ArgumentIndex
        {
            get
            {
                return m_argumentIndex;
            }
        }

        public int AxesProviderArgumentIndex
        {
            get
            {
                return m_axesProviderArgumentIndex;
            }
        }

        public AxesProviderAttribute(int argumentIndex, int axesProviderArgumentIndex)
        {
            m_argumentIndex = argumentIndex;
            m_axesProviderArgumentIndex = axesProviderArgumentIndex;
        }
    }
}
