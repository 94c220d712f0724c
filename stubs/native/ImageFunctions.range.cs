// Stand-in for the native engine's image measurement Range that 031 IntervalDArgumentEditor,
// ClipView and the main program's FilteringSegmentationTool call: it works on the managed Image
// through its size and pixel indexer.
using Jaltevio.Geometry;
using Jaltevio.Math;

namespace Jaltevio.Images.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The smallest and largest value of each band of image (a value that is not an array of
        /// bands is band 0; a location never set holds 0).
        /// </summary>
        public static void Range(IImage image, out IIntervalD interval)
        {
            int bandCount = Jaltevio.Geometry.Helper.BandCount(image.Size);
            double[] minimum = new double[bandCount];
            double[] maximum = new double[bandCount];
            bool first = true;
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object value = image[location];
                global::System.Array bands = value as global::System.Array;
                for (int band = 0; band < bandCount; band++)
                {
                    object bandValue = bands != null ? bands.GetValue(band) : (band == 0 ? value : null);
                    double v = bandValue == null ? 0.0 : global::System.Convert.ToDouble(bandValue);
                    if (first || v < minimum[band]) minimum[band] = v;
                    if (first || v > maximum[band]) maximum[band] = v;
                }
                first = false;
            }
            IntervalD result = new IntervalD(bandCount);
            for (int band = 0; band < bandCount; band++)
            {
                result[band] = new RangeD(minimum[band], maximum[band]);
            }
            interval = result;
        }
    }
}
