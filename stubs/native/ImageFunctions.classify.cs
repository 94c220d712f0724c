// Stand-in for the native engine's functions that the classifier builder (027) calls: the moments
// of an object-set attribute, the covariance of an image's bands, and the copy of the part of an
// image under its ROI. They do that plain work on the managed values.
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
        /// outIm takes the part of inIm under the bounding box of its ROI's shapes (CopyUnder), or
        /// inIm whole, as Copy does, when it has no ROI. The copy's origin is not held here.
        /// </summary>
        public static void SubCopy(IImage inIm, IImage outIm, bool resetOrigin)
        {
            IShapeSet roi = Jaltevio.System.ExtendedPropertiesHelper.Value[inIm, new Jaltevio.System.LIString("Property.Image.ROI")] as IShapeSet;
            if (roi == null || roi.Count == 0)
                Copy(inIm, outIm);
            else
                CopyUnder(inIm, outIm, roi, null);
        }

        /// <summary>
        /// outIm takes, in inIm's format, the values of inIm in the whole pixels under the
        /// bounding box of shapes (within inIm); with a padding, a pixel that none of the shapes
        /// covers (EngineMask.Pixels, filled) takes its constant value instead. inIm may be outIm.
        /// </summary>
        internal static void CopyUnder(IImage inIm, IImage outIm, global::System.Collections.Generic.IEnumerable<IShapeND> shapes, Padding padding)
        {
            double left = double.MaxValue, top = double.MaxValue, right = double.MinValue, bottom = double.MinValue;
            global::System.Collections.Generic.HashSet<global::System.Drawing.Point> inside = new global::System.Collections.Generic.HashSet<global::System.Drawing.Point>();
            foreach (IShapeND shape in shapes)
            {
                IBoxD box = shape.BoundingBoxND;
                left = global::System.Math.Min(left, global::System.Math.Min(box.P1.X.Value, box.P2.X.Value));
                top = global::System.Math.Min(top, global::System.Math.Min(box.P1.Y.Value, box.P2.Y.Value));
                right = global::System.Math.Max(right, global::System.Math.Max(box.P1.X.Value, box.P2.X.Value));
                bottom = global::System.Math.Max(bottom, global::System.Math.Max(box.P1.Y.Value, box.P2.Y.Value));
                if (padding != null)
                    inside.UnionWith(Jaltevio.Images.EngineMask.Pixels(shape, true));
            }
            long x0 = global::System.Math.Max(0, (long)global::System.Math.Floor(left)), y0 = global::System.Math.Max(0, (long)global::System.Math.Floor(top));
            long width = global::System.Math.Max(0, global::System.Math.Min(inIm.Size.X ?? 1, (long)global::System.Math.Ceiling(right)) - x0);
            long height = global::System.Math.Max(0, global::System.Math.Min(inIm.Size.Y ?? 1, (long)global::System.Math.Ceiling(bottom)) - y0);
            object[,] values = new object[width, height];
            for (long y = 0; y < height; y++)
                for (long x = 0; x < width; x++)
                {
                    values[x, y] = inIm[new Coordinates(x0 + x, y0 + y)];
                    if (padding != null && !inside.Contains(new global::System.Drawing.Point((int)(x0 + x), (int)(y0 + y))))
                        values[x, y] = Padded(global::System.Convert.ToDouble(padding.PaddingValue), values[x, y]);
                }
            outIm.Reformat(inIm.Format, new Coordinates(inIm.Size) { X = width, Y = height }, ReformatOptionsEnum.roClearContent, null);
            for (long y = 0; y < height; y++)
                for (long x = 0; x < width; x++)
                    outIm[new Coordinates(x, y)] = values[x, y];
        }

        /// <summary>
        /// value in the numeric type of like, in each band when like is an array of bands.
        /// </summary>
        private static object Padded(double value, object like)
        {
            global::System.Array bands = like as global::System.Array;
            if (bands == null)
                return Jaltevio.Images.Enhancement.Functions.Typed(value, like);
            global::System.Array padded = (global::System.Array)bands.Clone();
            for (int band = 0; band < padded.Length; band++)
                padded.SetValue(Jaltevio.Images.Enhancement.Functions.Typed(value, bands.GetValue(band)), band);
            return padded;
        }
    }
}
