// Stand-in for the native engine's image functions that the main program's image commands (017
// Application.cs: Statistics, Copy ROI To New Image) call: the moments of each band and the copies
// of the parts of an image under its ROI's shapes work on the managed Image through its size and
// pixel indexer.
using Jaltevio.Geometry;
using Jaltevio.Math;

namespace Jaltevio.Images.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The minimum, maximum, mean, standard deviation, skewness and kurtosis of each band of
        /// image over its pixels (a value that is not an array of bands is band 0).
        /// </summary>
        public static void Moments(IImage image, out Moments[] moments)
        {
            int bandCount = Jaltevio.Geometry.Helper.BandCount(image.Size);
            double[][] sums = new double[bandCount][];
            moments = new Moments[bandCount];
            for (int band = 0; band < bandCount; band++)
                sums[band] = new double[4];
            long count = 0;
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object value = image[location];
                global::System.Array bands = value as global::System.Array;
                for (int band = 0; band < bandCount; band++)
                {
                    double x = global::System.Convert.ToDouble(bands != null ? bands.GetValue(band) : value);
                    moments[band].Minimum = count == 0 ? x : global::System.Math.Min(moments[band].Minimum, x);
                    moments[band].Maximum = count == 0 ? x : global::System.Math.Max(moments[band].Maximum, x);
                    sums[band][0] += x;
                }
                count++;
            }
            if (count == 0)
                return;
            for (int band = 0; band < bandCount; band++)
                moments[band].Mean = sums[band][0] / count;
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object value = image[location];
                global::System.Array bands = value as global::System.Array;
                for (int band = 0; band < bandCount; band++)
                {
                    double d = global::System.Convert.ToDouble(bands != null ? bands.GetValue(band) : value) - moments[band].Mean;
                    sums[band][1] += d * d;
                    sums[band][2] += d * d * d;
                    sums[band][3] += d * d * d * d;
                }
            }
            for (int band = 0; band < bandCount; band++)
            {
                double variance = sums[band][1] / count;
                moments[band].StandardDeviation = global::System.Math.Sqrt(variance);
                moments[band].Skewness = variance > 0 ? sums[band][2] / count / global::System.Math.Pow(variance, 1.5) : 0;
                moments[band].Kurtosis = variance > 0 ? sums[band][3] / count / (variance * variance) : 0;
            }
        }
    }
}

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// copies takes a new image for each shape of inIm's ROI, holding the part of inIm under it.
        /// </summary>
        public static void SubCopy(IImage inIm, ref IImage[] copies, bool resetOrigin)
        {
            SubCopy(inIm, ref copies, Jaltevio.System.ExtendedPropertiesHelper.Value[inIm, new Jaltevio.System.LIString("Property.Image.ROI")] as IShapeSet, resetOrigin, null);
        }

        /// <summary>
        /// copies takes a new image for each shape of shapes, holding the part of inIm under its
        /// bounding box (CopyUnder), padded by padding outside the shape. The copies' origin is not
        /// held here.
        /// </summary>
        public static void SubCopy(IImage inIm, ref IImage[] copies, IShapeSet shapes, bool resetOrigin, Padding padding)
        {
            global::System.Collections.Generic.List<IImage> images = new global::System.Collections.Generic.List<IImage>();
            foreach (IShapeND shape in shapes)
            {
                images.Add(new Image());
                CopyUnder(inIm, images[images.Count - 1], new IShapeND[] { shape }, padding);
            }
            copies = images.ToArray();
        }
    }
}
