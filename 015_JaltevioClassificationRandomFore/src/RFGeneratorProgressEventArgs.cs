using System.Globalization;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using System.Security.Cryptography;
using C1.Win.C1Chart;

namespace Jaltevio.Classification.RandomForest
{
    /// <summary>
    /// Arguments class for events of type <c>RFGeneratorProgress</c>
    /// </summary>
    public class RFGeneratorProgressEventArgs
    {
        /// <summary>
        /// Progress data passed to handlers while trees are generated.
        /// </summary>
        private int                         m_treeCount;
        private double                      m_oobError;
        /// <summary>
        /// The constructor always overwrites this initial 0, so a null test error stays null.
        /// </summary>
        private double?                     m_testError = 0;
        private object                      m_data;

        /// <summary>
        /// Get or set the number of trees generated so far
        /// </summary>
        public int TreeCount
        {
            get => m_treeCount;
            set => m_treeCount = value;
        }

        /// <summary>
        /// Get or set the current out-of-bag error rate
        /// </summary>
        public double OobError
        {
            get => m_oobError;
            set => m_oobError = value;
        }

        /// <summary>
        /// Get or set the current test error rate
        /// </summary>
        public double? TestError
        {
            get => m_testError;
            set => m_testError = value;
        }

        /// <summary>
        /// Get or set user data
        /// </summary>
        public object Data
        {
            get => m_data;
            set => m_data = value;
        }

        public RFGeneratorProgressEventArgs(int treeCount, double oobError, double? testError, object data)
        {
            m_treeCount = treeCount;
            m_oobError = oobError;
            m_testError = testError;
            m_data = data;
        }

        /// <summary>
        /// Invariant culture keeps decimal points stable for logs; a null TestError or Data prints
        /// as an empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "TreeCount={0} OOBError={1} TestError={2} Data={3}",
                    m_treeCount,
                    m_oobError,
                    m_testError,
                    m_data);
        }
    }
}
