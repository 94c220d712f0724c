using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Defines feature selector.
    /// </summary>
    public interface IFeatureSelector
    {
        /// <summary>
        /// Get and set if feture selection is enabled.
        /// </summary>
        bool FeatureSelectionEnabled
        {
            // When false, SelectFeatures does no selection.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set validation ratio.
        /// </summary>
        double ValidationRatio
        {
            // Share of samples held back for validation while features are evaluated.
            get;
            set;
        }

        /// <summary>
        /// Split samples.
        /// </summary>
        bool SplitSamples
        {
            // Whether samples are split into learning and validation parts using ValidationRatio.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set if balance learn samples.
        /// </summary>
        bool BalanceLearnSamples
        {
            // Whether class sizes in the learning samples are evened out before training.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Is invoked whenever features is evaluating.
        /// </summary>
        event FeatureSelectorEventHandler FeaturesEvaluating;

        /// <summary>
        /// Is invoked whenever features have just finished evaluating.
        /// </summary>
        event FeatureSelectorEventHandler FeaturesEvaluated;

        /// <summary>
        /// Is invoke whenever features ware changed.
        /// </summary>
        event FeatureSelectorEventHandler FeaturesChanged;

        /// <summary>
        /// Is invoked whenever features ware selected.
        /// </summary>
        event FeatureSelectorEventHandler FeaturesSelected;

        /// <summary>
        /// Select features if features selecting is enaled.
        /// </summary>
        /// <param name="learningSamples">Learning samples.</param>
        /// <param name="testSamples">Test samples.</param>
        /// <param name="classifier">Classifier.</param>
        /// <returns>Selected features.</returns>
        int[] SelectFeatures(Pair<Pair<double[], int[]>, int >[] learningSamples, Pair<Pair<double[], int[]>, int >[] testSamples, out IClassifier classifier);
    }
}
