using System;

using Jaltevio.Math;
using Jaltevio.Math.Classification;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.NeuralNetworks.Classification
{
    /// <summary>
    /// Generates classifiers of type Jaltevio.NeuralNetworks.Classification.IClassifier.
    /// </summary>
    public interface INeuralNetworkClassifierGenerator : Jaltevio.Math.Classification.IClassifierGenerator
    {
        /// <summary>
        /// Event handler is invoked when learning of inner classifiers is starting.
        /// </summary>
        event NeuralNetworkClassifierGeneratorEventHandler ClassifierLearning;

        /// <summary>
        /// Event handler is invoked when learning of inner classifiers is finished.
        /// </summary>
        event NeuralNetworkClassifierGeneratorEventHandler ClassifierLearned;

        /// <summary>
        /// Event handler is invoked when all inner classifiers are learned.
        /// </summary>
        event NeuralNetworkClassifierGeneratorEventHandler ClassifiersLearnFinished;

        /// <summary>
        /// Get and set neural network.
        /// </summary>
        INeuralNetwork NeuralNetwork
        {
            // Network template used for the classifiers that are generated.
            get;
            set;
        }

        /// <summary>
        /// Get and set neual network learning engine.
        /// </summary>
        ILearningEngine InnerLearningEngine
        {
            // Engine that trains each network.
            get;
            set;
        }

        /// <summary>
        /// Get and set deviation function.
        /// </summary>
        IDeviationEvaluationFunction DeviationEvaluationFunction
        {
            // Scores each trained classifier.
            get;
            set;
        }
    }
}
