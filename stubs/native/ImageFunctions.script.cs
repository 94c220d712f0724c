// Stand-in for the native engine's image functions that 019 Interop/Script.cs calls: they work
// on the managed Image through its format, size and pixel indexer.
using Jaltevio.Geometry;
using Jaltevio.Images.Color;

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// outIm takes the format, size and values of inIm.
        /// </summary>
        public static void Copy(IImage inIm, IImage outIm)
        {
            outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
                outIm[location] = inIm[location];
        }
    }
}

namespace Jaltevio.Images.EdgeDetection
{
    public partial class Functions
    {
        /// <summary>
        /// The engine's colour gradient is not here: outIm only takes inIm's format and size,
        /// cleared.
        /// </summary>
        public static void AverageColorDistanceGradient(IImage inIm, IImage outIm, IColorDistance colorDistance, IKernel kernel)
        {
            outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
        }
    }
}
