namespace Jaltevio.NeuralNetworks
{
    using global::System.Runtime.InteropServices;

    using Jaltevio.Math;

    /// <summary>
    /// Defines network optimizer.
    /// </summary>
    public interface INetworkOptimizer : ILearningEngine
    {
        /// <summary>
        /// Get and set deviation evaluation function.
        /// </summary>
        IDeviationEvaluationFunction DeviationEvaluationFunction
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set inner learning algorithm.
        /// </summary>
        ILearningEngine InnerLearningEngine
        {
            // The wrapped engine that does the actual training.
            get;
            set;
        }

        /// <summary>
        /// Get if confim result
        /// </summary>
        bool ConfirmResult
        {
            // When true, the optimizer's result is confirmed before being accepted, as
            // implemented.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
    }
}
