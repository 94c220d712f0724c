/*
 * Tracks how strongly one attribute, at a given row and column index of a correlation matrix,
 * correlates with a set of attributes. It counts how many correlate with it above a threshold and
 * records the strongest absolute such correlation. UpdateCorrelationValues must run before
 * sorting. CompareTo orders by that count and then by the maximum, so the least-correlated
 * attributes sort first.
 */
using Jaltevio.ObjectSets.Classification;

namespace Jaltevio.ClassifierBuilder {
    internal class AttributeCorrelation : global::System.IComparable<AttributeCorrelation> {
        private Jaltevio.Math.IMatrixD m_correlationMatrix;
        private int m_corMatIndex;
        private Attribute m_attribute;
        private int m_nbCorrelatedColumns;
        private double m_maxCorrelationValue;

        public AttributeCorrelation(Jaltevio.Math.IMatrixD correlationMatrix, int corMatIndex, Attribute attribute) {
            m_correlationMatrix = correlationMatrix;
            m_corMatIndex = corMatIndex;
            m_attribute = attribute;

            m_nbCorrelatedColumns = 0;
            m_maxCorrelationValue = 0;
        }

        public Attribute Attribute {
            get { return m_attribute; }
        }

        public int NbCorrelatedColumns {
            get { return m_nbCorrelatedColumns; }
        }

        public double MaxCorrelationValue {
            get { return m_maxCorrelationValue; }
        }

        /// <summary>
        /// Resets, then scans the list, skipping its own matrix index. For example, with threshold
        /// 0.8 and entries 0.9, -0.85 and 0.3, the count is 2 and the maximum is 0.9. A value
        /// exactly equal to the threshold is not counted.
        /// </summary>
        public void UpdateCorrelationValues(double corrThreshold, global::System.Collections.Generic.List<AttributeCorrelation> uncorrelatedAttributes) {
            m_nbCorrelatedColumns = 0;
            m_maxCorrelationValue = 0.0;

            foreach (AttributeCorrelation uncorrelatedAttribute in uncorrelatedAttributes) {
                if (uncorrelatedAttribute.m_corMatIndex == m_corMatIndex) continue;

                double correlationValue = global::System.Math.Abs(m_correlationMatrix[m_corMatIndex, uncorrelatedAttribute.m_corMatIndex]);
                if (correlationValue > corrThreshold) {
                    m_nbCorrelatedColumns += 1;
                    if (correlationValue > m_maxCorrelationValue) m_maxCorrelationValue = correlationValue;
                }
            }
        }

        public int CompareTo(AttributeCorrelation other) {
            if (other == null) return 1;

            // Counts are non-negative ints, so the subtraction cannot overflow; equal counts fall
            // back to the sign of the difference in maximum correlation.
            int result = m_nbCorrelatedColumns - other.m_nbCorrelatedColumns;
            if (result != 0) return result;
            else return global::System.Math.Sign(m_maxCorrelationValue - other.m_maxCorrelationValue);
        }
    }
}
