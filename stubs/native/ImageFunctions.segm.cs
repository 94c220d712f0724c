// Stand-in for the native engine's image and object-set functions that the main program's
// FilteringSegmentationTool and ObjectExtraction activity call (copy, Gaussian filter, Otsu
// threshold, border kill, the object set's copy and filter): they work on the first two axes of
// the managed Image through its pixel indexer, and on the object set through its attributes and
// keys. Pixels outside the image take no part.
using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.ObjectSets;

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// The engine's ROI is not held here: outIm takes inIm whole, as Copy does.
        /// </summary>
        public static void Copy(IImage inIm, IImage outIm, bool useROI)
        {
            Copy(inIm, outIm);
        }
    }
}

namespace Jaltevio.Images.Filtering
{
    public partial class Functions
    {
        /// <summary>
        /// Each band of inIm smoothed by the binomial kernel of size x size values (the discrete
        /// Gaussian of that width; size made odd), one axis after the other, into outIm, in
        /// inIm's format.
        /// </summary>
        public static void Gaussian(IImage inIm, IImage outIm, int size)
        {
            int half = global::System.Math.Max(0, size / 2);
            double[] kernel = new double[2 * half + 1];
            kernel[0] = 1.0;
            for (int row = 1; row < kernel.Length; row++)
                for (int k = row; k > 0; k--)
                    kernel[k] += kernel[k - 1];
            int width = (int)(inIm.Size.X ?? 1), height = (int)(inIm.Size.Y ?? 1);
            object[,] values = new object[width, height];
            int bandCount = 1;
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    values[x, y] = inIm[new Coordinates(x, y)];
                    global::System.Array bands = values[x, y] as global::System.Array;
                    if (bands != null)
                        bandCount = global::System.Math.Max(bandCount, bands.Length);
                }
            double[][,] planes = new double[bandCount][,];
            for (int band = 0; band < bandCount; band++)
            {
                double[,] plane = new double[width, height];
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        plane[x, y] = BandValue(values[x, y], band);
                planes[band] = Smooth(Smooth(plane, kernel, 1, 0), kernel, 0, 1);
            }
            outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    global::System.Array bands = values[x, y] as global::System.Array;
                    if (bands == null)
                    {
                        outIm[new Coordinates(x, y)] = Jaltevio.Images.Enhancement.Functions.Typed(planes[0][x, y], values[x, y]);
                        continue;
                    }
                    object[] smoothed = new object[bands.Length];
                    for (int band = 0; band < bands.Length; band++)
                        smoothed[band] = Jaltevio.Images.Enhancement.Functions.Typed(planes[band][x, y], bands.GetValue(band));
                    outIm[new Coordinates(x, y)] = smoothed;
                }
        }

        private static double BandValue(object value, int band)
        {
            global::System.Array bands = value as global::System.Array;
            object bandValue = bands != null ? (band < bands.Length ? bands.GetValue(band) : null) : (band == 0 ? value : null);
            return bandValue == null ? 0.0 : global::System.Convert.ToDouble(bandValue);
        }

        /// <summary>
        /// The weighted mean of the values along the step (dx, dy), the weights of the pixels
        /// inside the image summing to one.
        /// </summary>
        private static double[,] Smooth(double[,] values, double[] kernel, int dx, int dy)
        {
            int width = values.GetLength(0), height = values.GetLength(1), half = kernel.Length / 2;
            double[,] result = new double[width, height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    double sum = 0.0, weight = 0.0;
                    for (int k = -half; k <= half; k++)
                    {
                        int nx = x + k * dx, ny = y + k * dy;
                        if (nx < 0 || ny < 0 || nx >= width || ny >= height)
                            continue;
                        sum += kernel[k + half] * values[nx, ny];
                        weight += kernel[k + half];
                    }
                    result[x, y] = sum / weight;
                }
            return result;
        }
    }
}

namespace Jaltevio.Images.Segmentation
{
    public partial class Functions
    {
        /// <summary>
        /// Otsu's threshold of inIm's first band: of the splits of its values into a lower and an
        /// upper class, the one of greatest variance between the classes. bounds runs from the
        /// threshold, halfway between the two classes (so that neither bound takes a value of the
        /// other class), to inIm's greatest value; null when inIm holds fewer than two values. The
        /// engine's ROI is not held here: the whole image is used.
        /// </summary>
        public static void OtsuThreshold(IImage inIm, out IIntervalD bounds, bool useROI)
        {
            SortedDictionary<double, long> histogram = new SortedDictionary<double, long>();
            foreach (double value in EnginePlane.Read(inIm))
            {
                long count;
                histogram.TryGetValue(value, out count);
                histogram[value] = count + 1;
            }
            bounds = null;
            if (histogram.Count < 2)
                return;
            double[] levels = new double[histogram.Count];
            long[] counts = new long[histogram.Count];
            histogram.Keys.CopyTo(levels, 0);
            histogram.Values.CopyTo(counts, 0);
            double total = 0.0, totalSum = 0.0;
            for (int i = 0; i < levels.Length; i++)
            {
                total += counts[i];
                totalSum += counts[i] * levels[i];
            }
            double lowerCount = 0.0, lowerSum = 0.0, best = -1.0;
            int split = 1;
            for (int i = 0; i < levels.Length - 1; i++)
            {
                lowerCount += counts[i];
                lowerSum += counts[i] * levels[i];
                double upperCount = total - lowerCount;
                double difference = lowerSum / lowerCount - (totalSum - lowerSum) / upperCount;
                double between = lowerCount * upperCount * difference * difference;
                if (between > best)
                {
                    best = between;
                    split = i + 1;
                }
            }
            bounds = new IntervalD((levels[split - 1] + levels[split]) / 2.0, levels[levels.Length - 1]);
        }
    }
}

namespace Jaltevio.Images.Morphology.Segmentation
{
    public partial class Functions
    {
        /// <summary>
        /// The engine's split of overlapping convex particles is not here: outIm takes inIm's
        /// values unsplit, as the form with a graph does.
        /// </summary>
        public static void SplitConvex(IImage inIm, IImage outIm, int depth)
        {
            SplitConvex(inIm, outIm, depth, PredefinedNgbGraphEnum.Square8);
        }
    }
}

namespace Jaltevio.Images.Morphology.Geodesy
{
    public partial class Functions
    {
        /// <summary>
        /// inIm less its reconstruction from its border pixels: the parts that the graph's
        /// neighbours join to the image's border become 0, the rest keeps its values.
        /// </summary>
        public static void BorderKill(IImage inIm, IImage outIm, PredefinedNgbGraphEnum graph)
        {
            double[,] values = EnginePlane.Read(inIm);
            int width = values.GetLength(0), height = values.GetLength(1);
            double[,] border = new double[width, height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    border[x, y] = x == 0 || y == 0 || x == width - 1 || y == height - 1 ? values[x, y] : 0.0;
            double[,] touching = EnginePlane.Reconstruct(border, values, graph);
            EnginePlane.Write(outIm, EnginePlane.Combine(values, touching, (value, joined) => value - joined), inIm.Format);
        }
    }
}

namespace Jaltevio.ObjectSets.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// outOS takes the attributes (name, type) of inOS, its objects under their keys and
        /// their values.
        /// </summary>
        public static void Copy(IObjectSet inOS, IObjectSet outOS)
        {
            Jaltevio.ObjectSets.Filtering.Functions.CopyObjects(inOS, outOS, inOS.Keys);
        }
    }
}

namespace Jaltevio.ObjectSets.Filtering
{
    public partial class Functions
    {
        /// <summary>
        /// outOS takes the attributes of inOS and the objects whose value for attribute lies
        /// between minimum and maximum (bounds included), under their keys, with their values (a
        /// spatial attribute's shapes given as its shape set takes them, SetValue).
        /// </summary>
        public static void Filter(IObjectSet inOS, IObjectSet outOS, IAttribute attribute, double minimum, double maximum)
        {
            List<Key> kept = new List<Key>();
            foreach (Key key in inOS.Keys)
            {
                object value = attribute[key];
                double number = value != null ? global::System.Convert.ToDouble(value) : double.NaN;
                if (number >= minimum && number <= maximum)
                    kept.Add(key);
            }
            CopyObjects(inOS, outOS, kept);
        }

        internal static void CopyObjects(IObjectSet inOS, IObjectSet outOS, IEnumerable<Key> keys)
        {
            List<IAttribute> attributes = new List<IAttribute>(inOS.Attributes.Values);
            outOS.Objects.Clear();
            outOS.Attributes.Clear();
            foreach (IAttribute attribute in attributes)
                outOS.Attributes.Add(attribute.DataType, attribute.Name);
            foreach (Key key in keys)
            {
                outOS.Objects.Add(key);
                foreach (IAttribute attribute in attributes)
                {
                    ISpatialAttribute shapes = outOS.Attributes[attribute.Name] as ISpatialAttribute;
                    if (shapes != null && attribute[key] is IShapeND)
                        shapes.SetValue(key, (IShapeND)attribute[key]);
                    else
                        outOS.Attributes[attribute.Name][key] = attribute[key];
                }
            }
        }
    }
}
