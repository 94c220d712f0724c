using System;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Multiple One-Against-All classifer.
    /// Is used to provide a classification task where more than two classes are rated.
    /// </summary>
    public interface IMOCA : IClassifier
    {
        /// <summary>
        /// Get and set determines how binary classifiers will be combined.
        /// </summary>
        BinaryClassifierCombinationMethodEnum BinaryClassifierCombinationMethod
        {
            // Chooses one of the BinaryClassifierCombinationMethodEnum strategies for merging the
            // inner classifiers' results.
            get;
            set;
        }

        /// <summary>
        /// Gets classifier indexer.
        /// </summary>
        IClassifierIndexer Classifiers
        {
            get;
        }

        /// <summary>
        /// Gets subset indexer.
        /// </summary>
        ISubsetIndexer Subsets
        {
            get;
        }

        /// <summary>
        /// Get deviation indexer.
        /// </summary>
        IDeviationIndexer Deviations
        {
            get;
        }

        /// <summary>
        /// Get sorted classes.
        /// </summary>
        ValueType[] SortedClassifiers
        {
            // Filled by BuildSortedClassifiers; read it only after that call.
            get;
        }

        /// <summary>
        /// Sort inner classifiers.
        /// </summary>
        void BuildSortedClassifiers();

        /// <summary>
        /// Set used classes count
        /// </summary>
        new int UsedClassesCount
        {
            // Hides the read-only UsedClassesCount of IClassifier with a setter only; reading
            // needs a cast to IClassifier.
            set;
        }
    }
}
