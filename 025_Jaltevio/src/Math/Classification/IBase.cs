using System;
using System.Runtime.InteropServices;
using System.Linq;
using System.Data.Common;

using Jaltevio.Math;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Defines class samples base.
    /// </summary>
    public interface IBase
    {
        /// <summary>
        /// Get ran set base samples.
        /// </summary>
        Pair<Pair<double[], int[]>, int>[] BaseSamples
        {
            // Each entry pairs a feature vector and its class indices with an int; a sample with
            // several class indices is a multiple-class sample.
            get;
            set;
        }

        /// <summary>
        /// Set base samples.
        /// </summary>
        void SetBaseSamples(IBase learningSamples, IBase testSamples);

        /// <summary>
        /// For every feature defines its range of possible values
        /// </summary>
        IRangeD[] FeaturesLimits
        {
            // One range per feature, so the length should match InputCount.
            get;
            set;
        }

        /// <summary>
        /// Range of possible sample values
        /// </summary>
        IRangeD InputRange
        {
            // A single range for all sample values, unlike the per-feature FeaturesLimits.
            get;
            set;
        }

        /// <summary>
        /// Number of features
        /// </summary>
        int InputCount
        {
            // Must agree with the length of each sample's feature vector and of FeaturesNames.
            get;
            set;
        }

        /// <summary>
        /// Class names
        /// </summary>
        string[] ClassNames
        {
            // Class indices in samples index into this array, and UsableClasses must have the same
            // length.
            get;
            set;
        }

        /// <summary>
        /// Feature names
        /// </summary>
        string[] FeaturesNames
        {
            get;
            set;
        }

        /// <summary>
        /// Defines wich classes will be processed (used)
        /// The same length as ClassNames
        /// Can be used to select a subset of classes from a base 
        /// </summary>
        bool[] UsableClasses
        {
            // Index i refers to ClassNames[i]; a length mismatch breaks that mapping.
            get;
            set;
        }

        /// <summary>
        /// Get count of learning and test samples for every usable class
        /// Fist value in subarray is number of learning samples, second the number of test samples
        /// Good to "see" how many samples
        /// </summary>
        int[][] SplitSamplesCounts
        {
            // Read-only and derived from the current split, so it reflects only the last
            // SplitBaseToLearningAndTestSamples call.
            get;
        }

        /// <summary>
        /// Defines that only samples from learning set will be used for evaluation of limits and probabilities in case test ratio is nonzero
        /// </summary>
        bool ComputeFeaturesLimitsOnlyWithLearningSamples
        {
            // U1 marshals the bool as one byte; keep it matched with the native side on every bool
            // accessor.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set if samples with multiple classes will be also learned,
        /// if not, probability of all classes (marked in sample) will be set to 1 / (count of classes in sample)
        /// </summary>
        bool LearnMultipleClassSamples
        {
            // When false, each class marked in a sample gets probability 1 / (classes in sample),
            // e.g. 0.5 for two classes.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set if samples with multiple classes will be also learned,
        /// if true it behaves like LearnMultipleClass is false and IgnoreMultipleClassSamples is true
        /// </summary>
        bool IgnoreMultipleClassSamples
        {
            // When true it overrides LearnMultipleClassSamples, acting as if that were false.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set ratio of learning and test samples.
        /// If zero, the learning set is the same as test set.
        /// </summary>
        double TestRatio
        {
            // Zero makes the learning and test sets identical, so test results then measure only
            // fit to the learning data.
            get;
            set;
        }

        /// <summary>
        /// Get and set learning data set
        /// If set some data outside, there must be also test set
        /// </summary>
        Pair<Pair<double[], int[]>, int>[] LearningSamples
        {
            // Setting this from outside also requires setting TestSamples, or the two sets stay
            // inconsistent.
            get;
            set;
        }

        /// <summary>
        /// Get and set test data set
        /// </summary>
        Pair<Pair<double[], int[]>, int>[] TestSamples
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set if base splitting will be done when test ratio is changed
        /// Used to speed up a lot of consecutive ratio settings, after all setting spliting manual will do a split of base
        /// If default is a split done automatically
        /// If set to false, remember to set split manualy. but for example if set to false and test raio is not 0 or 1, it equals
        /// to situation if there would be a test and learnig set with the same samples (bad split)
        /// </summary>
        bool SplitBase
        {
            // When false, changing TestRatio does not resplit, so
            // SplitBaseToLearningAndTestSamples must be called manually before the sets are used.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Split base. Divides base to learning and test sets.
        /// </summary>
        void SplitBaseToLearningAndTestSamples();

        /// <summary>
        /// Divides base to more learning and test sets. Values in array validationRatio indicates validation set ratios.
        /// </summary>
        void ComputeLearningAndTestSamples(double[] validationRatios);

        /// <summary>
        /// Returns class name mapped from input class index.
        /// </summary>
        /// <param name="classIndex">Index to mapping.</param>
        /// <returns>Mapped class name.</returns>
        string GetMappedClassName(int classIndex);
    }
}
