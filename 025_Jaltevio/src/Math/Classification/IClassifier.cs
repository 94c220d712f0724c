using System;
using Jaltevio.Math;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Defines classifier.
    /// </summary>
    public interface IClassifier
    {
        /// <summary>
        /// Get and set input count
        /// </summary>
        int InputCount
        {
            // Should match the feature vector length passed to Classify, or the Subset length when
            // a subset is in use.
            get;
            set;
        }

        /// <summary>
        /// Get and set subset of features in usage
        /// </summary>
        int[] Subset
        {
            // Indices into the feature vector selecting which features the classifier reads.
            get;
            set;
        }

        /// <summary>
        /// Gets possible features limits
        /// For every feature defines its range of possible values
        /// </summary>
        IRangeD[] FeaturesLimits
        {
            // One range per feature, indexed like the feature vector.
            get;
            set;
        }

        /// <summary>
        /// Range of possible sample values
        /// </summary>
        IRangeD InputRange
        {
            get;
            set;
        }

        /// <summary>
        /// Get number of used classes
        /// </summary>
        int UsedClassesCount
        {
            // Read-only here; IMOCA adds a setter by hiding this member.
            get;
        }

        /// <summary>
        /// Get and set which classes will be used, the same number of elements as ClassNames 
        /// </summary>
        bool[] UsableClasses
        {
            // Same length as ClassNames; index i enables or disables class i.
            get;
            set;
        }

        /// <summary>
        /// Get and set feature names 
        /// </summary>
        string[] FeaturesNames
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set class names (class descriptions)
        /// </summary>
        string[] ClassNames
        {
            get;
            set;
        }

        /// <summary>
        /// Classify data (features)
        /// </summary>
        /// <param name="inputs">Feature vector</param>
        /// <param name="probabilitiesPerClass">Array of probabilities per class</param>
        /// <param name="probabilitiesArray">Array of probabilities corresponding to changed feature values, array dimension is number of features for every class</param>
        /// <returns>Class number</returns>
        int Classify(double[] inputs, out double[] probabilitiesPerClass, out double[][] probabilitiesArray);

        /// <summary>
        /// Classify data (features)
        /// </summary>
        /// <param name="inputs">Field of Feature vectors</param>
        /// <param name="probabilitiesPerClass">Array of probabilities per class</param>
        /// <param name="probabilitiesArrays">Array of probabilities corresponding to changed feature values, first index is input vector index, second is feature index</param>
        /// <returns>Array of class numbers for input feature vectors</returns>
        int[] Classify(double[][] inputs, out double[][] probabilitiesPerClass, out double[][][] probabilitiesArrays);

        /// <summary>
        /// Classify data (features)
        /// </summary>
        /// <param name="inputs">Feature vector</param>
        /// <returns>Class number</returns>
        int Classify(double[] inputs);

        /// <summary>
        /// Classify data (features)
        /// </summary>
        /// <param name="inputs">Field of feature vectors</param>
        /// <returns>Array of class numbers for input feature vectors</returns>
        int[] Classify(double[][] inputs);
    }
}
