using System;

using Jaltevio.Math.Classification;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.NeuralNetworks.Classification
{

    /// <summary>
    /// Defines neural network classificator.
    /// </summary>
    public interface IClassifier: Jaltevio.Math.Classification.IClassifier
    {
        /// <summary>
        /// Get and set neural network to use for classification.
        /// </summary>
        INeuralNetwork NeuralNetwork
        {
            // Network whose outputs are turned into classes.
            get;
            set;
        }
    }
}
