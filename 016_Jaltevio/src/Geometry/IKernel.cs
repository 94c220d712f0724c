namespace Jaltevio.Geometry
{
    /// <summary>
    /// Kernel interface: the weights of a neighborhood used by filters.
    /// </summary>
    public interface IKernel
    {
        /// <summary>
        /// The box the weights cover: P1 is the first position, P2 the one past the last.
        /// </summary>
        IBox Bounds { get; }

        /// <summary>
        /// The weights, one a position of the box, X varying fastest.
        /// </summary>
        double[] Weights { get; }

        /// <summary>
        /// The weight at a position of the box.
        /// </summary>
        double this[ICoordinates position] { get; set; }

        /// <summary>
        /// Whether the weights are whole numbers, written as integers divided by Factor.
        /// </summary>
        bool IsIntegralWeights { get; }

        /// <summary>
        /// The number the integral weights are divided by.
        /// </summary>
        double Factor { get; }
    }
}
