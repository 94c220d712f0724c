using Jaltevio.Math;

using System.Runtime.InteropServices;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Defines termination condition event args .
    /// </summary>
    public interface ITerminationConditionEventArgs
    {
        /// <summary>
        /// Get epoch.
        /// </summary>
        long Epoch
        {
            // Epoch under evaluation.
            get;
        }

        /// <summary>
        /// Get deviation.
        /// </summary>
        double GetDeviation(IDeviationEvaluationFunction deviationEvaluationFunction);

        /// <summary>
        /// Get and set termination.
        /// </summary>
        bool Termination
        {
            // Setting true asks the engine to stop after this epoch.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get termination reasons.
        /// </summary>
        ITerminationConditionCollection TerminationReasons();

        /// <summary>
        /// Set termination reason.
        /// </summary>
        void SetTerminationReason(ITerminationCondition value);

        /// <summary>
        /// Get deviations evaluator.
        /// </summary>
        IDeviationsEvaluator GetDeviationsEvaluator
        {
            get;
        }
    }
}
