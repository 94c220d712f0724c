using System;
using System.Runtime.InteropServices;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Class for generate multiple one-against-all classifier.
    /// </summary>
    public interface IMOCAGenerator : IClassifierGenerator
    {
        /// <summary>
        /// Event handler is invoked when learning of inner classifiers is starting.
        /// </summary>
        event MOCAGeneratorEventHandler InnerClassifierLearning;

        /// <summary>
        /// Event handler is invoked when learning of inner classifiers is finished.
        /// </summary>
        event MOCAGeneratorEventHandler InnerClassifierLearned;

        /// <summary>
        /// Event handler is invoked when all inner classifiers are learned.
        /// </summary>
        event MOCAGeneratorEventHandler InnerClassifiersLearnFinished;

        /// <summary>
        /// Get and set feature selector.
        /// </summary>
        IFeatureSelector FeatureSelector
        {
            // Used to choose features for the inner classifiers.
            get;
            set;
        }

        /// <summary>
        /// Get and set inner classificator generator.
        /// </summary>
        IClassifierGenerator InnerClassifierGenerator
        {
            // Builds each inner two-class classifier.
            get;
            set;
        }

        /// <summary>
        /// Get and set deviation evolution function.
        /// </summary>
        IDeviationEvaluationFunction DeviationEvaluationFunction
        {
            // Scores the combined classifier, while InnerDeviationEvaluationFunction scores each
            // inner one.
            get;
            set;
        }

        /// <summary>
        /// Get and set deviation evaluation function.
        /// </summary>
        IDeviationEvaluationFunction InnerDeviationEvaluationFunction
        {
            get;
            set;
        }
        
        /// <summary>
        /// Get and set method for concatenating inner classifiers.
        /// </summary>
        BinaryClassifierCombinationMethodEnum BinaryClassifierCombinationMethod
        {
            // Copied into the BinaryClassifierCombinationMethod of the IMOCA that is built.
            get;
            set;
        }

        /// <summary>
        /// Get and set if due building course is to be used the same classifier throughout.
        /// </summary>
        bool ReuseClassifierGeneratorClassifier
        {
            // When true, one classifier instance is passed back into the generator's Classifier
            // call for every build instead of creating new ones.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
    }
}
