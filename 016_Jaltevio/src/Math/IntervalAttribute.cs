/*
 * Attribute, repeatable on one target, that ties an argument index to an optional bounds-provider
 * argument index; both are set by a constructor and are read-only afterwards.
 */
using Meta.Numerics.Analysis;
using Meta.Numerics.Functions;
using System;

namespace Jaltevio.Math
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class IntervalAttribute : Attribute
    {
        private int m_argumentIndex;
        private int m_boundsProviderArgumentIndex;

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

        public IntervalAttribute(int argumentIndex, int bandArgumentIndex, int boundsProviderArgumentIndex)
        {
            m_argumentIndex = argumentIndex;
            m_boundsProviderArgumentIndex = boundsProviderArgumentIndex;
        }

        public IntervalAttribute(int argumentIndex, int bandArgumentIndex)
        {
            m_argumentIndex = argumentIndex;
            // -1 stands for "no bounds provider" because this constructor takes none; consumers
            // must treat it as absent rather than as an index.
            m_boundsProviderArgumentIndex = -1;
        }
    }
}
