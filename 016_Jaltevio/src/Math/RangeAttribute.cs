/*
 * Attribute, repeatable on one target, that gives an argument index, a bounds-provider argument
 * index and an optional minimum and maximum. The indexes are set only by the constructor. The
 * limits are nullable public fields behind properties, so HasValue on a field shows whether that
 * limit was given.
 */
using Meta.Numerics.Analysis;
using Meta.Numerics.Functions;
using System;

namespace Jaltevio.Math
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class RangeAttribute : Attribute
    {
        private int m_argumentIndex;
        private int m_boundsProviderArgumentIndex;
        public double? m_minimum;
        public double? m_maximum;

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

        public double Minimum
        {
            get
            {
                // Reading Minimum or Maximum while its field is null throws
                // InvalidOperationException; test m_minimum or m_maximum first.
                double value = m_minimum.Value;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                double? _value = value;
                m_minimum = _value;
            }
        }

        public double Maximum
        {
            get
            {
                double value = m_maximum.Value;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                double? _value = value;
                m_maximum = _value;
            }
        }

        /// <summary>
        /// Minimum and Maximum stay null here until their properties are assigned.
        /// </summary>
        public RangeAttribute(int argumentIndex, int boundsProviderArgumentIndex)
        {
            m_argumentIndex = argumentIndex;
            m_boundsProviderArgumentIndex = boundsProviderArgumentIndex;
        }
    }
}
