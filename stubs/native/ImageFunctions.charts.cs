// Stand-in for the native engine's image measurement functions that the chart views show (the
// histogram tool, the profile tool, the main program's histogram command): they work on the
// managed Image through its size and pixel indexer.
using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.Measurements;

namespace Jaltevio.Images.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The histogram of each band of image: integer values a class each, from the smallest
        /// value to the largest; other values in 256 classes over their range.
        /// </summary>
        public static void Histogram(IImage image, ref IHistogram histogram)
        {
            List<double[]> pixels = new List<double[]>();
            bool isIntegerData = true;
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object value = image[location];
                global::System.Array bands = value as global::System.Array;
                double[] pixel = new double[bands != null ? bands.Length : 1];
                for (int band = 0; band < pixel.Length; band++)
                {
                    object bandValue = bands != null ? bands.GetValue(band) : value;
                    isIntegerData &= !(bandValue is float || bandValue is double || bandValue is decimal);
                    pixel[band] = global::System.Convert.ToDouble(bandValue);
                }
                pixels.Add(pixel);
            }

            int bandCount = pixels.Count == 0 ? 1 : pixels[0].Length;
            double[][] values = new double[bandCount][];
            IRangeD[] ranges = new IRangeD[bandCount];
            for (int band = 0; band < bandCount; band++)
            {
                double minimum = 0, maximum = 0;
                for (int i = 0; i < pixels.Count; i++)
                {
                    if (i == 0 || pixels[i][band] < minimum) minimum = pixels[i][band];
                    if (i == 0 || pixels[i][band] > maximum) maximum = pixels[i][band];
                }
                int classCount = isIntegerData ? (int)(maximum - minimum) + 1 : 256;
                double upper = isIntegerData ? maximum + 1 : maximum;
                double width = upper > minimum ? (upper - minimum) / classCount : 1;
                values[band] = new double[classCount];
                foreach (double[] pixel in pixels)
                    values[band][global::System.Math.Min(classCount - 1, (int)((pixel[band] - minimum) / width))]++;
                ranges[band] = new RangeD(minimum, upper);
            }
            histogram = new Jaltevio.Measurements.Histogram(values, ranges, isIntegerData);
        }

        /// <summary>
        /// The values of image along the line from start to end, a sample each pixel step (the
        /// longer of the two axis lengths), both ends included.
        /// </summary>
        public static unsafe void Profile(IImage image, ICoordinates start, ICoordinates end, out IProfile profile)
        {
            long dx = (end.X ?? 0) - (start.X ?? 0);
            long dy = (end.Y ?? 0) - (start.Y ?? 0);
            long steps = global::System.Math.Max(global::System.Math.Abs(dx), global::System.Math.Abs(dy));
            ICoordinates[] coordinates = new ICoordinates[steps + 1];
            List<object> samples = new List<object>();
            for (long i = 0; i <= steps; i++)
            {
                double t = steps == 0 ? 0 : (double)i / steps;
                coordinates[i] = new Coordinates((start.X ?? 0) + (long)global::System.Math.Round(t * dx), (start.Y ?? 0) + (long)global::System.Math.Round(t * dy));
                samples.Add(image[coordinates[i]]);
            }

            global::System.Array first = samples[0] as global::System.Array;
            double[][] values = new double[first != null ? first.Length : 1][];
            for (int band = 0; band < values.Length; band++)
            {
                values[band] = new double[samples.Count];
                for (int i = 0; i < samples.Count; i++)
                {
                    global::System.Array bands = samples[i] as global::System.Array;
                    values[band][i] = global::System.Convert.ToDouble(bands != null ? bands.GetValue(band) : samples[i]);
                }
            }

            Jaltevio.Measurements.Profile result = new Jaltevio.Measurements.Profile((Jaltevio_.System.Template.UnmanagedProfile*)NativeStandIn.Allocate((ulong)sizeof(Jaltevio_.System.Template.UnmanagedProfile)));
            global::Module1.ProfileSetSamples(result.GetProxy(), coordinates, values);
            profile = result;
        }
    }
}
