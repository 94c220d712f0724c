// Stand-in for the native engine's grey-level morphology, filtering, measurement and logic
// functions that WCCo calls: they work on the first two axes of the managed Image through its
// pixel indexer. An element of size n acts as the element dilated n - 1 times by itself; pixels
// outside the image take no part.
using System.Collections.Generic;
using Jaltevio.Geometry;

namespace Jaltevio.Images
{
    /// <summary>
    /// An image's plane as an array of values and back, and the morphology on such arrays.
    /// </summary>
    internal static class EnginePlane
    {
        internal static double[,] Read(IImage image)
        {
            int width = (int)(image.Size.X ?? 1), height = (int)(image.Size.Y ?? 1);
            double[,] values = new double[width, height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    object value = image[new Coordinates(x, y)];
                    values[x, y] = value != null ? global::System.Convert.ToDouble(value) : 0.0;
                }
            return values;
        }

        /// <summary>
        /// image takes the values, stored in the numeric type of format (8 bits unsigned when it
        /// gives none), clamped to the type's range.
        /// </summary>
        internal static void Write(IImage image, double[,] values, IFormat format)
        {
            int width = values.GetLength(0), height = values.GetLength(1);
            UniformFormat uniform = format as UniformFormat;
            Jaltevio.System.NumericTypeEnum type = uniform != null ? uniform.NumericType : Jaltevio.System.NumericTypeEnum.ntUInt8;
            image.Reformat(format, new Coordinates(width, height), ReformatOptionsEnum.roClearContent, null);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    image[new Coordinates(x, y)] = Typed(values[x, y], type);
        }

        private static object Typed(double value, Jaltevio.System.NumericTypeEnum type)
        {
            switch (type)
            {
                case Jaltevio.System.NumericTypeEnum.ntUInt1: return (byte)(value != 0.0 ? 1 : 0);
                case Jaltevio.System.NumericTypeEnum.ntUInt8: return (byte)global::System.Math.Max(0.0, global::System.Math.Min(255.0, global::System.Math.Round(value)));
                case Jaltevio.System.NumericTypeEnum.ntUInt16: return (ushort)global::System.Math.Max(0.0, global::System.Math.Min(65535.0, global::System.Math.Round(value)));
                case Jaltevio.System.NumericTypeEnum.ntUInt32: return (uint)global::System.Math.Max(0.0, global::System.Math.Round(value));
                case Jaltevio.System.NumericTypeEnum.ntInt32: return (int)global::System.Math.Round(value);
                case Jaltevio.System.NumericTypeEnum.ntFloat: return (float)value;
                default: return value;
            }
        }

        internal static List<int[]> Square(PredefinedStructuringElementEnum element)
        {
            List<int[]> offsets = new List<int[]>();
            foreach (ICoordinates offset in new StructuringElement(element, 1))
                offsets.Add(new int[] { (int)(offset.X ?? 0), (int)(offset.Y ?? 0) });
            return offsets;
        }

        internal static List<int[]> Offsets(IStructuringElement element)
        {
            List<int[]> offsets = new List<int[]>();
            foreach (ICoordinates offset in element)
                offsets.Add(new int[] { (int)(offset.X ?? 0), (int)(offset.Y ?? 0) });
            return offsets;
        }

        /// <summary>
        /// The side neighbours, and the diagonal ones too for Square8.
        /// </summary>
        internal static List<int[]> Neighbours(PredefinedNgbGraphEnum graph)
        {
            List<int[]> offsets = new List<int[]>();
            bool diagonal = ((int)graph & 0xFF) == 8;
            for (int dy = -1; dy <= 1; dy++)
                for (int dx = -1; dx <= 1; dx++)
                    if ((dx != 0 || dy != 0) && (diagonal || dx == 0 || dy == 0))
                        offsets.Add(new int[] { dx, dy });
            return offsets;
        }

        /// <summary>
        /// A segment of 2 * size + 1 pixels through the origin at the given angle.
        /// </summary>
        internal static List<int[]> Line(double angle, int size)
        {
            List<int[]> offsets = new List<int[]>();
            HashSet<long> seen = new HashSet<long>();
            for (int step = -size; step <= size; step++)
            {
                int dx = (int)global::System.Math.Round(step * global::System.Math.Cos(angle));
                int dy = (int)global::System.Math.Round(step * global::System.Math.Sin(angle));
                if (seen.Add(((long)dx << 32) ^ (uint)dy))
                    offsets.Add(new int[] { dx, dy });
            }
            return offsets;
        }

        /// <summary>
        /// The minimum (erosion) or maximum (dilation, over the reflected element) of the values
        /// under the element, times times over.
        /// </summary>
        internal static double[,] Rank(double[,] values, List<int[]> offsets, int times, bool dilate)
        {
            int width = values.GetLength(0), height = values.GetLength(1);
            double[,] result = values;
            for (int time = 0; time < times; time++)
            {
                double[,] source = result;
                result = new double[width, height];
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        double best = source[x, y];
                        bool any = false;
                        foreach (int[] offset in offsets)
                        {
                            int nx = dilate ? x - offset[0] : x + offset[0];
                            int ny = dilate ? y - offset[1] : y + offset[1];
                            if (nx < 0 || ny < 0 || nx >= width || ny >= height)
                                continue;
                            double value = source[nx, ny];
                            if (!any || (dilate ? value > best : value < best))
                                best = value;
                            any = true;
                        }
                        result[x, y] = best;
                    }
            }
            return result;
        }

        internal static double[,] Open(double[,] values, List<int[]> offsets, int times)
        {
            return Rank(Rank(values, offsets, times, false), offsets, times, true);
        }

        internal static double[,] Close(double[,] values, List<int[]> offsets, int times)
        {
            return Rank(Rank(values, offsets, times, true), offsets, times, false);
        }

        /// <summary>
        /// The reconstruction by dilation of marker under mask: marker values spread to their
        /// neighbours as long as mask allows.
        /// </summary>
        internal static double[,] Reconstruct(double[,] marker, double[,] mask, PredefinedNgbGraphEnum graph)
        {
            int width = mask.GetLength(0), height = mask.GetLength(1);
            double[,] result = new double[width, height];
            Queue<int> pending = new Queue<int>();
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    result[x, y] = global::System.Math.Min(marker[x, y], mask[x, y]);
                    pending.Enqueue(y * width + x);
                }
            List<int[]> neighbours = Neighbours(graph);
            while (pending.Count > 0)
            {
                int at = pending.Dequeue();
                int px = at % width, py = at / width;
                foreach (int[] offset in neighbours)
                {
                    int nx = px + offset[0], ny = py + offset[1];
                    if (nx < 0 || ny < 0 || nx >= width || ny >= height)
                        continue;
                    double value = global::System.Math.Min(result[px, py], mask[nx, ny]);
                    if (value > result[nx, ny])
                    {
                        result[nx, ny] = value;
                        pending.Enqueue(ny * width + nx);
                    }
                }
            }
            return result;
        }

        internal static double[,] Combine(double[,] first, double[,] second, global::System.Func<double, double, double> combine)
        {
            int width = first.GetLength(0), height = first.GetLength(1);
            double[,] result = new double[width, height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    result[x, y] = combine(first[x, y], x < second.GetLength(0) && y < second.GetLength(1) ? second[x, y] : 0.0);
            return result;
        }
    }
}

namespace Jaltevio.Images.Morphology.OpeningClosing
{
    public partial class Functions
    {
        /// <summary>
        /// The opening by reconstruction: inIm eroded by the element, then rebuilt under inIm
        /// through the graph's neighbours.
        /// </summary>
        public static void ErodeReconsOpen(IImage inIm, IImage outIm, IStructuringElement structuringElement, PredefinedNgbGraphEnum graph)
        {
            double[,] values = EnginePlane.Read(inIm);
            double[,] marker = EnginePlane.Rank(values, EnginePlane.Offsets(structuringElement), structuringElement.Size, false);
            EnginePlane.Write(outIm, EnginePlane.Reconstruct(marker, values, graph), inIm.Format);
        }

        /// <summary>
        /// The least of the closings of inIm by segments of 2 * size + 1 pixels in directions
        /// directions evenly spread over half a turn.
        /// </summary>
        public static void InfimumClose(IImage inIm, IImage outIm, int size, int directions)
        {
            double[,] values = EnginePlane.Read(inIm);
            double[,] result = null;
            for (int direction = 0; direction < directions; direction++)
            {
                double[,] closed = EnginePlane.Close(values, EnginePlane.Line(global::System.Math.PI * direction / directions, size), 1);
                result = result == null ? closed : EnginePlane.Combine(result, closed, global::System.Math.Min);
            }
            EnginePlane.Write(outIm, result ?? values, inIm.Format);
        }

        /// <summary>
        /// The greatest of the openings of inIm by segments of 2 * size + 1 pixels in directions
        /// directions evenly spread over half a turn.
        /// </summary>
        public static void SupremumOpen(IImage inIm, IImage outIm, int size, int directions)
        {
            double[,] values = EnginePlane.Read(inIm);
            double[,] result = null;
            for (int direction = 0; direction < directions; direction++)
            {
                double[,] opened = EnginePlane.Open(values, EnginePlane.Line(global::System.Math.PI * direction / directions, size), 1);
                result = result == null ? opened : EnginePlane.Combine(result, opened, global::System.Math.Max);
            }
            EnginePlane.Write(outIm, result ?? values, inIm.Format);
        }
    }
}

namespace Jaltevio.Images.Morphology.Segmentation
{
    public partial class Functions
    {
        /// <summary>
        /// inIm less its opening by the element: the bright details smaller than it.
        /// </summary>
        public static void WhiteTophat(IImage inIm, IImage outIm, PredefinedStructuringElementEnum structuringElement, int size)
        {
            double[,] values = EnginePlane.Read(inIm);
            double[,] opened = EnginePlane.Open(values, EnginePlane.Square(structuringElement), size);
            EnginePlane.Write(outIm, EnginePlane.Combine(values, opened, (value, open) => value - open), inIm.Format);
        }

        /// <summary>
        /// The closing of inIm by the element less inIm: the dark details smaller than it.
        /// </summary>
        public static void BlackTophat(IImage inIm, IImage outIm, PredefinedStructuringElementEnum structuringElement, int size)
        {
            double[,] values = EnginePlane.Read(inIm);
            double[,] closed = EnginePlane.Close(values, EnginePlane.Square(structuringElement), size);
            EnginePlane.Write(outIm, EnginePlane.Combine(closed, values, (close, value) => close - value), inIm.Format);
        }

        /// <summary>
        /// The engine's split of overlapping convex particles is not here: outIm takes inIm's
        /// values unsplit.
        /// </summary>
        public static void SplitConvex(IImage inIm, IImage outIm, int depth, PredefinedNgbGraphEnum graph)
        {
            EnginePlane.Write(outIm, EnginePlane.Read(inIm), inIm.Format);
        }
    }
}

namespace Jaltevio.Images.Morphology.Geodesy
{
    public partial class Functions
    {
        /// <summary>
        /// The zero parts of inIm that the graph's neighbours do not join to the image's border
        /// (the holes) become 1; the rest keeps its values.
        /// </summary>
        public static void HoleFill(IImage inIm, IImage outIm, PredefinedNgbGraphEnum graph)
        {
            double[,] values = EnginePlane.Read(inIm);
            int width = values.GetLength(0), height = values.GetLength(1);
            double[,] border = new double[width, height];
            double[,] background = new double[width, height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    background[x, y] = values[x, y] == 0.0 ? 1.0 : 0.0;
                    border[x, y] = x == 0 || y == 0 || x == width - 1 || y == height - 1 ? background[x, y] : 0.0;
                }
            double[,] outside = EnginePlane.Reconstruct(border, background, graph);
            EnginePlane.Write(outIm, EnginePlane.Combine(values, outside, (value, open) => value != 0.0 ? value : (open == 0.0 ? 1.0 : 0.0)), inIm.Format);
        }
    }
}

namespace Jaltevio.Images.Filtering
{
    public partial class Functions
    {
        /// <summary>
        /// Each value of inIm replaced by the median of the size x size square around it (size made
        /// odd), within the image.
        /// </summary>
        public static void Median(IImage inIm, IImage outIm, int size)
        {
            double[,] values = EnginePlane.Read(inIm);
            int width = values.GetLength(0), height = values.GetLength(1), half = size / 2;
            double[,] result = new double[width, height];
            List<double> window = new List<double>();
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    window.Clear();
                    for (int dy = -half; dy <= half; dy++)
                        for (int dx = -half; dx <= half; dx++)
                            if (x + dx >= 0 && y + dy >= 0 && x + dx < width && y + dy < height)
                                window.Add(values[x + dx, y + dy]);
                    window.Sort();
                    result[x, y] = window[window.Count / 2];
                }
            EnginePlane.Write(outIm, result, inIm.Format);
        }
    }
}

namespace Jaltevio.Images.EdgeDetection
{
    public partial class Functions
    {
        /// <summary>
        /// The morphological gradient by the element: inIm less its erosion (mgtMin), its dilation
        /// less inIm (mgtMax) or the dilation less the erosion (mgtMinMax).
        /// </summary>
        public static void MorphoGradient(IImage inIm, IImage outIm, PredefinedStructuringElementEnum structuringElement, int size, MorphoGradientTypeEnum type)
        {
            double[,] values = EnginePlane.Read(inIm);
            List<int[]> offsets = EnginePlane.Square(structuringElement);
            double[,] low = type == MorphoGradientTypeEnum.mgtMax ? values : EnginePlane.Rank(values, offsets, size, false);
            double[,] high = type == MorphoGradientTypeEnum.mgtMin ? values : EnginePlane.Rank(values, offsets, size, true);
            EnginePlane.Write(outIm, EnginePlane.Combine(high, low, (up, down) => up - down), inIm.Format);
        }
    }
}

namespace Jaltevio.Images.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The sum of inIm's values (the area of a binary image), one band.
        /// </summary>
        public static void Volume(IImage inIm, ref double[] volume)
        {
            double sum = 0.0;
            foreach (double value in EnginePlane.Read(inIm))
                sum += value;
            volume = new double[] { sum };
        }
    }
}

namespace Jaltevio.Images.Logic
{
    public partial class Functions
    {
        /// <summary>
        /// The greater of the two values at each location (the union of binary images), in the
        /// first image's format.
        /// </summary>
        public static void Or(IImage inIm1, IImage inIm2, IImage outIm)
        {
            double[,] second = EnginePlane.Read(inIm2);
            EnginePlane.Write(outIm, EnginePlane.Combine(EnginePlane.Read(inIm1), second, global::System.Math.Max), inIm1.Format);
        }

        /// <summary>
        /// 1 where inIm is 0 and 0 elsewhere (the complement of a binary image).
        /// </summary>
        public static void Not(IImage inIm, IImage outIm)
        {
            double[,] values = EnginePlane.Read(inIm);
            EnginePlane.Write(outIm, EnginePlane.Combine(values, values, (value, same) => value == 0.0 ? 1.0 : 0.0), inIm.Format);
        }
    }
}
