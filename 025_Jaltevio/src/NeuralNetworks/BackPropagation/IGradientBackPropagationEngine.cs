using System.Runtime.InteropServices;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Defines gradient back-propagation learning algorithm.
    /// </summary>
    public interface IGradientBackPropagationEngine : IBackPropagationEngine
    {
        /// <summary>
        /// Get and set if samples is to be randomized
        /// </summary>
        bool RandomizeSamples
        {
            // When true, sample order is shuffled for learning.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set learning algorithm mode.
        /// </summary>
        LearningModeEnum LearningMode
        {
            // lmBatch sums gradients over all samples before updating; lmSequential updates after
            // each sample.
            get;
            set;
        }

        /// <summary>
        /// Get and set learning rate.
        /// </summary>
        double LearningRate
        {
            // Step size of weight updates.
            get;
            set;
        }

        /// <summary>
        /// Get and set momentum.
        /// </summary>
        double Momentum
        {
            // Share of the previous update that is added to the next one.
            get;
            set;
        }
    }
}
