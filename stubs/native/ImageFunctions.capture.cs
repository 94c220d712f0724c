// Stand-in for the native engine's image functions that the emulated SEM (024) calls: they work
// on the managed Image through its format, size and pixel indexer.
using Jaltevio.Geometry;
using Jaltevio.Math;

namespace Jaltevio.Images.Arithmetic
{
    public partial class Functions
    {
        /// <summary>
        /// Each value of inIm mirrored in the range of its numeric type (255 - v for 8-bit
        /// unsigned values), into outIm, which takes inIm's format and size, in the value's type.
        /// An image of no format holds 8-bit unsigned values, the default numeric type of a format.
        /// </summary>
        public static void Invert(IImage inIm, IImage outIm)
        {
            if (outIm != inIm)
                outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
            IIntervalD range = new DataTypeRangeEstimator().GetRange(inIm);
            double low = range != null ? range[0].Minimum : byte.MinValue;
            double high = range != null ? range[0].Maximum : byte.MaxValue;
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
            {
                object value = inIm[location];
                if (value != null)
                    outIm[location] = Jaltevio.Images.Enhancement.Functions.Typed(low + high - global::System.Convert.ToDouble(value), value);
            }
        }
    }
}

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// Band number band of outIm takes, at each location, the value of inIm; outIm's other
        /// bands keep theirs. A location's value is the array of its bands, as ExtractBand reads.
        /// </summary>
        public static void CopyBand(IImage inIm, IImage outIm, int band)
        {
            int bandCount = (int)(outIm.Size.B ?? 1);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
            {
                object[] bands = outIm[location] as object[];
                if (bands == null)
                    bands = new object[bandCount];
                bands[band] = inIm[location];
                outIm[location] = bands;
            }
        }
    }
}
