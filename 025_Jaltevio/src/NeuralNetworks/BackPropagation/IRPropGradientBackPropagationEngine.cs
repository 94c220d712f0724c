using System.Runtime.InteropServices;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Defines Rprop gradient back-propagation based learning algorithm.
    /// </summary>
    public interface IRPropGradientBackPropagationEngine: IBackPropagationEngine
    {
        /// <summary>
        /// Get and set is to use back tracking.
        /// </summary>
        bool UseBackTracking
        {
            // When true, a weight step that made the error worse is undone.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Get and set learning rate.
        /// </summary>
        double LearningRate
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set momentum.
        /// </summary>
        double Momentum
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set initial update value.
        /// </summary>
        double InitialUpdateValue
        {
            // Starting step size for every weight.
            get;
            set;
        }

        /// <summary>
        /// Get and set maximum update value.
        /// </summary>
        double MaxUpdateValue
        {
            // Step sizes are capped here, and MinUpdateValue sets the floor.
            get;
            set;
        }

        /// <summary>
        /// Get and set minimum update value.
        /// </summary>
        double MinUpdateValue
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set update value increase factor.
        /// </summary>
        double UpdateValueIncreaseFactor
        {
            // Used to grow step size while the gradient sign stays the same.
            get;
            set;
        }

        /// <summary>
        /// Get and set update value decrease factor.
        /// </summary>
        double UpdateValueDecreaseFactor
        {
            // Used to shrink step size after the gradient sign changes.
            get;
            set;
        }
    }
}
