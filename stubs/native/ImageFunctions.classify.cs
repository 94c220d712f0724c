// Stand-in for the native engine's functions that the classifier builder (027) calls: the moments
// of an object-set attribute, the covariance of an image's bands, and the ROI copy of an image.
// They do that plain work on the managed values.
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.ObjectSets;

namespace Jaltevio.ObjectSets.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The minimum, maximum, mean and standard deviation of the attribute's numeric values (the
        /// objects without a value are left out); all zero for none.
        /// </summary>
        public static void Moments(IAttribute attribute, ref Moments moments)
        {
            moments = new Moments();
            int count = 0;
            double sum = 0, squares = 0;
            foreach (Key key in attribute.ObjectSet.Keys)
            {
                object value = attribute[key];
                if (value == null)
                    continue;
                double x = global::System.Convert.ToDouble(value);
                moments.Minimum = count == 0 ? x : global::System.Math.Min(moments.Minimum, x);
                moments.Maximum = count == 0 ? x : global::System.Math.Max(moments.Maximum, x);
                sum += x;
                squares += x * x;
                count++;
            }
            if (count == 0)
                return;
            moments.Mean = sum / count;
            moments.StandardDeviation = global::System.Math.Sqrt(global::System.Math.Max(0, squares / count - moments.Mean * moments.Mean));
        }
    }
}

namespace Jaltevio.Images.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The covariance matrix of the image's bands over its pixels (one row and column a band;
        /// a value that is not an array of bands is one band).
        /// </summary>
        public static void Variance(IImage image, ref IMatrixD variance)
        {
            global::System.Collections.Generic.List<double[]> pixels = new global::System.Collections.Generic.List<double[]>();
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object value = image[location];
                global::System.Array bands = value as global::System.Array;
                double[] pixel = new double[bands != null ? bands.Length : 1];
                for (int b = 0; b < pixel.Length; b++)
                    pixel[b] = global::System.Convert.ToDouble(bands != null ? bands.GetValue(b) : value);
                pixels.Add(pixel);
            }
            int bandCount = pixels.Count > 0 ? pixels[0].Length : 0;
            double[] means = new double[bandCount];
            foreach (double[] pixel in pixels)
                for (int b = 0; b < bandCount; b++)
                    means[b] += pixel[b] / pixels.Count;
            double[] values = new double[bandCount * bandCount];
            foreach (double[] pixel in pixels)
                for (int row = 0; row < bandCount; row++)
                    for (int col = 0; col < bandCount; col++)
                        values[row * bandCount + col] += (pixel[row] - means[row]) * (pixel[col] - means[col]) / pixels.Count;
            variance = new MatrixD(bandCount, bandCount, values);
        }
    }
}

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// The engine's ROI is not held here: outIm takes inIm whole, as Copy does.
        /// </summary>
        public static void SubCopy(IImage inIm, IImage outIm, bool resetOrigin)
        {
            Copy(inIm, outIm);
        }
    }
}
