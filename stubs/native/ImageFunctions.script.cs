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

        /// <summary>
        /// outIm takes inIm's plane, in a one-band format of inIm's numeric type, and, at each
        /// location, band number band of inIm's value (a value that is not an array of bands is
        /// taken whole).
        /// </summary>
        public static void ExtractBand(IImage inIm, IImage outIm, int band)
        {
            UniformFormat format = null;
            if (inIm.Format != null)
            {
                format = new UniformFormat(new StorageOrder("XY"));
                format.NumericType = inIm.Format.NumericType;
            }
            outIm.Reformat(format, new Coordinates(inIm.Size.X ?? 1, inIm.Size.Y ?? 1), ReformatOptionsEnum.roClearContent, null);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
            {
                object value = inIm[location];
                global::System.Array bands = value as global::System.Array;
                outIm[location] = bands != null ? bands.GetValue(band) : value;
            }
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
