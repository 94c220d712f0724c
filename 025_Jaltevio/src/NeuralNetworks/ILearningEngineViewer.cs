using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.Images;

namespace Jaltevio.NeuralNetworks
{
    /// <summary>
    /// Defines viewer of learning engine.
    /// </summary>
    public interface ILearningEngineViewer : IImageSource
    {
        /// <summary>
        /// Get and set learning engine.
        /// </summary>
        ILearningEngine LearningEngine
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set inputs, where first is X coordinate and second is Y
        /// </summary>
        int[] Inputs
        {
            // Two input indices: the first maps to the X axis and the second to the Y axis of the
            // image.
            get;
            set;
        }

        /// <summary>
        /// Get and set input ranges.
        /// </summary>
        IRangeD InputRange
        {
            // Range of input values spread across the image axes.
            get;
            set;
        }

        /// <summary>
        /// Get and set outputs that to show
        /// </summary>
        int[] Outputs
        {
            // Indices of the network outputs to draw.
            get;
            set;
        }

        /// <summary>
        /// Get color indexer
        /// </summary>
        IColorIndexer Colors
        {
            get;
        }

        /// <summary>
        /// Get and set image size
        /// </summary>
        ICoordinates ImageSize
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set period paint
        /// </summary>
        int Period
        {
            // Repaint period, measured by the implementation.
            get;
            set;
        }
    }
}
