/*
 * Holds an LIString attribute name and three double weights, set through either constructor or the
 * properties, and formats them in ToString.
 */
using Jaltevio.Math;
using Jaltevio.System;

namespace Jaltevio.ObjectSets.Chains.Generation
{
    public class EdgelsToChainsOptions
    {
        #region Fields

        private LIString m_memberEdgelsAttributeName;
        private double m_linkLengthWeight;
        private double m_edgelToLinkAngleWeight;
        private double m_edgelToEdgelAngleWeight;

        #endregion

        #region Properties

        public LIString MemberEdgelsAttributeName
        {
            get
            {
                return m_memberEdgelsAttributeName;
            }
            set
            {
                m_memberEdgelsAttributeName = value;
            }
        }

        public double LinkLengthWeight
        {
            get
            {
                return m_linkLengthWeight;
            }
            set
            {
                m_linkLengthWeight = value;
            }
        }

        public double EdgelToLinkAngleWeight
        {
            get
            {
                return m_edgelToLinkAngleWeight;
            }
            set
            {
                m_edgelToLinkAngleWeight = value;
            }
        }

        public double EdgelToEdgelAngleWeight
        {
            get
            {
                return m_edgelToEdgelAngleWeight;
            }
            set
            {
                m_edgelToEdgelAngleWeight = value;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// The full constructor stores each argument as given, with no check on the name or on the
        /// sign of the weights.
        /// </summary>
        public EdgelsToChainsOptions(LIString memberEdgelsAttributeName, double linkLengthWeight, double edgelToLinkAngleWeight, double edgelToEdgelAngleWeight)
        {
            m_memberEdgelsAttributeName = memberEdgelsAttributeName;
            m_linkLengthWeight = linkLengthWeight;
            m_edgelToLinkAngleWeight = edgelToLinkAngleWeight;
            m_edgelToEdgelAngleWeight = edgelToEdgelAngleWeight;
        }

        /// <summary>
        /// Defaults: all three weights are 1 and the name is a new LIString rather than null.
        /// </summary>
        public EdgelsToChainsOptions()
        {
            m_linkLengthWeight = 1;
            m_edgelToLinkAngleWeight = 1;
            m_edgelToEdgelAngleWeight = 1;
            m_memberEdgelsAttributeName = new LIString("");
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // The name comes last in the text although it is the first field, so the parameterless
            // constructor gives text starting "1, 1, 1, "; the weights are formatted with the
            // current culture, so 0.5 prints as 0,5 where the decimal separator is a comma, which
            // blends into the ", " separators.
            string result = string.Format("{0}, {1}, {2}, {3}", m_linkLengthWeight, m_edgelToLinkAngleWeight, m_edgelToEdgelAngleWeight, m_memberEdgelsAttributeName);
            // GC.KeepAlive(this) keeps this object reachable until after its fields have been
            // formatted.
            global::System.GC.KeepAlive(this);

            return result;
        }

        #endregion
    }
}
