using System.Runtime.InteropServices;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.NeuralNetworks
{
    /// <summary>
    /// Defines learning algorithm.
    /// </summary>
    public interface ILearningEngine
    {
        /// <summary>
        /// Get and set neural network.
        /// </summary>
        INeuralNetwork NeuralNetwork
        {
            get;
            set;
        }

        /// <summary>
        /// Is invoked whenever learning algorithm computing epoch is completed.
        /// </summary>
        event EpochCompletedEventHandler EpochCompleted;

        /// <summary>
        /// Is invoked whenever learning algorithm process is completed.
        /// </summary>
        event EpochCompletedEventHandler EpochsCompleted;

        /// <summary>
        /// Learn neural network.
        /// </summary>
        /// <param name="samples1">Learning samples.</param>
        /// <param name="samples2">Validation samples.</param>
        void Learn(Pair<Pair<double[], int[]>, int>[] samples1, Pair<Pair<double[], int[]>, int>[] samples2);

        /// <summary>
        /// Learn neural network for MOCA training base.
        /// </summary>
        void Learn(Pair<Pair<double[], double[][]>, int>[] samples1, Pair<Pair<double[], double[][]>, int>[] samples2);

        /// <summary>
        /// Get and set validation ratio.
        /// </summary>
        double ValidationRatio
        {
            // Share of samples held back for validation when SplitSamples is true.
            get;
            set;
        }

        /// <summary>
        /// Get and set whether split samples.
        /// </summary>
        bool SplitSamples
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set if balance learn samples.
        /// </summary>
        BalanceLearnSamplesModeEnum BalanceLearnSamplesMode
        {
            // blsmPartial removes samples from the largest class; blsmFull doubles samples from
            // the smallest class.
            get;
            set;
        }
    }
}
