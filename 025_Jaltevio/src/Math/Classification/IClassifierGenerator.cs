using System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Defines classifier generator.
    /// </summary>
    public interface IClassifierGenerator
    {
        /// <summary>
        /// Generate classifier.
        /// </summary>
        /// <param name="learningSamples">Learning set.</param>
        /// <param name="testSamples">Test set.</param>
        /// <param name="subset">Subset of features.</param>
        /// <param name="evaluationFactor">If input value is 0, than deviation is set to output value.</param>
        /// <param name="classifier">This classifier reused for classifier generation.</param>
        IClassifier Classifier(Pair<Pair<double[], int[]>, int >[] learningSamples, Pair<Pair<double[], int[]>, int >[] testSamples, int[] subset, ref double evaluationFactor, IClassifier classifier);

        /// <summary>
        /// Generate classifier.
        /// </summary>
        /// <param name="learningSamples">Learning set.</param>
        /// <param name="testSamples">Test set.</param>
        /// <param name="subset">Subset of features.</param>
        /// <param name="evaluationFactor">If input value is 0, than deviation is set to output value.</param>
        IClassifier Classifier(Pair<Pair<double[], int[]>, int >[] learningSamples, Pair<Pair<double[], int[]>, int >[] testSamples, int[] subset, ref double evaluationFactor);

        /// <summary>
        /// Generate classifier.
        /// </summary>
        /// <param name="learningSamples">Learning set.</param>
        /// <param name="testSamples">Test set.</param>
        /// <param name="evaluationFactor">If input value is 0, than deviation is set to output value.</param>
        IClassifier Classifier(Pair<Pair<double[], int[]>, int >[] learningSamples, Pair<Pair<double[], int[]>, int >[] testSamples, ref double evaluationFactor);
    }
}
