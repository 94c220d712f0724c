using System;
using System.Runtime.InteropServices;

namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Sequential forward feature selector.
    /// </summary>
    public interface ISFFSFeatureSelector : IFeatureSelector
    {
        /// <summary>
        /// Get and set that iteration will be stoped if error will be increased.
        /// </summary>
        bool StopIfErrorIncrease
        {
            // When true, selection ends as soon as adding a feature increases the error.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set deviation evaluation function.
        /// </summary>
        IDeviationEvaluationFunction DeviationEvaluationFunction
        {
            get;
            set;
        }
    }
}
