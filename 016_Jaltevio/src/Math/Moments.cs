/*
 * A mutable struct holding six summary statistics with a localized ToString; it computes nothing,
 * so each value is whatever a caller assigned.
 */
using System;

namespace Jaltevio.Math
{
    /// <summary>
    /// As a struct it is copied on assignment and passed by value, so setting a property on a copy
    /// leaves the original unchanged; a default instance has all six values at 0.
    /// </summary>
    public struct Moments
    {
        private double m_minimum;
        private double m_maximum;
        private double m_mean;
        private double m_standardDeviation;
        private double m_skewness;
        private double m_kurtosis;

        public double Minimum
        {
            get
            {
                return m_minimum;
            }
            set
            {
                m_minimum = value;
            }
        }

        public double Maximum
        {
            get
            {
                return m_maximum;
            }
            set
            {
                m_maximum = value;
            }
        }

        public double Mean
        {
            get
            {
                return m_mean;
            }
            set
            {
                m_mean = value;
            }
        }

        public double StandardDeviation
        {
            get
            {
                return m_standardDeviation;
            }
            set
            {
                m_standardDeviation = value;
            }
        }

        public double Skewness
        {
            get
            {
                return m_skewness;
            }
            set
            {
                m_skewness = value;
            }
        }

        public double Kurtosis
        {
            get
            {
                return m_kurtosis;
            }
            set
            {
                m_kurtosis = value;
            }
        }

        public override string ToString()
        {
            // The localized format must keep placeholders {0} to {5}, filled in the order minimum,
            // maximum, mean, standard deviation, skewness, kurtosis; a translation that drops one
            // omits that value, and one that uses {6} throws FormatException.
            return string.Format(Library.LocalizedString("Moments.[Min={0}, Max={1}, Mean={2}, SD={3}, Skewness={4}, Kurtosis={5}]"), m_minimum, m_maximum, m_mean, m_standardDeviation, m_skewness, m_kurtosis);
        }
    }
}
