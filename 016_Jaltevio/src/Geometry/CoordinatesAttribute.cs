/*
 * Attribute, repeatable on one target, that describes how one argument holds coordinates: its
 * index plus optional axes-provider and bounds-provider indexes, decimal places, and a minimum,
 * maximum and increment. Each optional setting sits in a public nullable field, so a consumer can
 * test HasValue to see whether the setting was given. The matching property reads and writes the
 * plain value.
 */
using System;

namespace Jaltevio.Geometry
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class CoordinatesAttribute : Attribute
    {
        public int m_argumentIndex;
        /// <summary>
        /// Null until the matching property is set, for example by a named argument where the
        /// attribute is applied; this is how "not specified" is told apart from zero.
        /// </summary>
        public int? m_axesProviderArgumentIndex;
        public int? m_boundsProviderArgumentIndex;
        public int? m_decimalPlaces;
        public double? m_minimum;
        public double? m_maximum;
        public double? m_increment;

        public int AxesProviderArgumentIndex
        {
            get
            {
                // Value throws InvalidOperationException when the field is null, so check the
                // field's HasValue before reading any of these properties on an attribute that may
                // not have set it.
                int value = m_axesProviderArgumentIndex.Value;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                int? _value = value;
                m_axesProviderArgumentIndex = _value;
            }
        }

        public int BoundsProviderArgumentIndex
        {
            get
            {
                int value = m_boundsProviderArgumentIndex.Value;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                int? _value = value;
                m_boundsProviderArgumentIndex = _value;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                int value = m_decimalPlaces.Value;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                int? _value = value;
                m_decimalPlaces = _value;
            }
        }

        public double Minimum
        {
            get
            {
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

        public double Increment
        {
            get
            {
                double value = m_increment.Value;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                double? _value = value;
                m_increment = _value;
            }
        }

        /// <summary>
        /// Only the argument index is required; every optional field stays null until its property
        /// is assigned.
        /// </summary>
        public CoordinatesAttribute(int argumentIndex)
        {
            m_argumentIndex = argumentIndex;
        }
    }
}
