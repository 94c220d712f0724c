// Stand-in for the native engine's image functions that 031 CaptureTool and the kriging views
// call: shading correction and variograms work on the managed Image through its format, size and
// pixel indexer, as do the stack functions clear, copy-slice and paste; the kriging filter and
// registration are the engine's work, which is not here, and say so.
using System.Collections.Generic;
using Jaltevio.Geometry;

namespace Jaltevio.Images.Enhancement
{
    public partial class Functions
    {
        /// <summary>
        /// outIm takes inIm corrected by its reference images, band by band:
        /// (v - dark) * mean(flat - dark) / (flat - dark). A null dark current subtracts nothing,
        /// a null flat field divides by nothing; where flat equals dark the value is only
        /// offset by dark. Each value keeps the numeric type it had, rounded and held in the
        /// type's range.
        /// </summary>
        public static void ShadingCorrection(IImage inIm, IImage flatField, IImage darkCurrent, IImage outIm)
        {
            List<ICoordinates> locations = new List<ICoordinates>(Jaltevio.Images.Geometry.Functions.Locations(inIm.Size));
            object[] values = new object[locations.Count];
            int bandCount = 1;
            for (int i = 0; i < locations.Count; i++)
            {
                values[i] = inIm[locations[i]];
                if (values[i] is global::System.Array)
                    bandCount = global::System.Math.Max(bandCount, ((global::System.Array)values[i]).Length);
            }

            double[] gainMean = null;
            if (flatField != null)
            {
                gainMean = new double[bandCount];
                foreach (ICoordinates location in locations)
                    for (int band = 0; band < bandCount; band++)
                        gainMean[band] += BandValue(flatField[location], band) - (darkCurrent != null ? BandValue(darkCurrent[location], band) : 0.0);
                for (int band = 0; band < bandCount; band++)
                    gainMean[band] /= global::System.Math.Max(1, locations.Count);
            }

            if (!object.ReferenceEquals(inIm, outIm))
                outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
            for (int i = 0; i < locations.Count; i++)
            {
                ICoordinates location = locations[i];
                object value = values[i];
                global::System.Array bands = value as global::System.Array;
                object[] corrected = new object[bands != null ? bands.Length : 1];
                for (int band = 0; band < corrected.Length; band++)
                {
                    object bandValue = bands != null ? bands.GetValue(band) : value;
                    double v = bandValue == null ? 0.0 : global::System.Convert.ToDouble(bandValue);
                    double dark = darkCurrent != null ? BandValue(darkCurrent[location], band) : 0.0;
                    v -= dark;
                    if (gainMean != null)
                    {
                        double gain = BandValue(flatField[location], band) - dark;
                        if (gain != 0.0)
                            v = v * gainMean[band] / gain;
                    }
                    corrected[band] = Typed(v, bandValue);
                }
                outIm[location] = bands != null ? (object)corrected : corrected[0];
            }
        }

        private static double BandValue(object value, int band)
        {
            global::System.Array bands = value as global::System.Array;
            object bandValue = bands != null ? bands.GetValue(band) : (band == 0 ? value : null);
            return bandValue == null ? 0.0 : global::System.Convert.ToDouble(bandValue);
        }

        /// <summary>
        /// value in the numeric type of like (a double when like is null or not a number).
        /// </summary>
        internal static object Typed(double value, object like)
        {
            switch (like == null ? global::System.TypeCode.Double : global::System.Type.GetTypeCode(like.GetType()))
            {
                case global::System.TypeCode.Byte: return (byte)global::System.Math.Max(0.0, global::System.Math.Min(255.0, global::System.Math.Round(value)));
                case global::System.TypeCode.UInt16: return (ushort)global::System.Math.Max(0.0, global::System.Math.Min(65535.0, global::System.Math.Round(value)));
                case global::System.TypeCode.Int16: return (short)global::System.Math.Max(short.MinValue, global::System.Math.Min(short.MaxValue, global::System.Math.Round(value)));
                case global::System.TypeCode.UInt32: return (uint)global::System.Math.Max(0.0, global::System.Math.Min(uint.MaxValue, global::System.Math.Round(value)));
                case global::System.TypeCode.Int32: return (int)global::System.Math.Max(int.MinValue, global::System.Math.Min(int.MaxValue, global::System.Math.Round(value)));
                case global::System.TypeCode.Single: return (float)value;
                default: return value;
            }
        }
    }
}

namespace Jaltevio.Images.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The experimental (cross-)variograms of image's bands at each lag of lags:
        /// result[pair][lag] = Σ (u(p + h) - u(p)) (v(p + h) - v(p)) / 2N over the N pixel pairs
        /// p, p + h of the image, for the band pairs (u, v) numbered (0,0), (1,0), (1,1), (2,0)...;
        /// counts[lag] = N. A lag that no pixel pair spans holds 1.2345e+308 (no value).
        /// </summary>
        public static void Variogram(IImage image, ICoordinatesCollection lags, out double[][] result, out ulong[] counts)
        {
            int width = (int)(image.Size.X ?? 1), height = (int)(image.Size.Y ?? 1);
            int bandCount = Jaltevio.Geometry.Helper.BandCount(image.Size);
            double[,,] values = new double[width, height, bandCount];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    object value = image[new Coordinates(x, y)];
                    global::System.Array bands = value as global::System.Array;
                    for (int band = 0; band < bandCount; band++)
                    {
                        object bandValue = bands != null ? (band < bands.Length ? bands.GetValue(band) : null) : (band == 0 ? value : null);
                        values[x, y, band] = bandValue == null ? 0.0 : global::System.Convert.ToDouble(bandValue);
                    }
                }

            int pairCount = bandCount * (bandCount + 1) / 2;
            result = new double[pairCount][];
            for (int pair = 0; pair < pairCount; pair++)
                result[pair] = new double[lags.Count];
            counts = new ulong[lags.Count];

            for (int lag = 0; lag < lags.Count; lag++)
            {
                int hx = (int)(lags[lag].X ?? 0), hy = (int)(lags[lag].Y ?? 0);
                double[] sums = new double[pairCount];
                ulong count = 0;
                for (int y = global::System.Math.Max(0, -hy); y < global::System.Math.Min(height, height - hy); y++)
                    for (int x = global::System.Math.Max(0, -hx); x < global::System.Math.Min(width, width - hx); x++)
                    {
                        count++;
                        for (int u = 0, pair = 0; u < bandCount; u++)
                            for (int v = 0; v <= u; v++, pair++)
                                sums[pair] += (values[x + hx, y + hy, u] - values[x, y, u]) * (values[x + hx, y + hy, v] - values[x, y, v]);
                    }
                counts[lag] = count;
                for (int pair = 0; pair < pairCount; pair++)
                    result[pair][lag] = count == 0 ? 1.2345e+308 : sums[pair] / (2.0 * count);
            }
        }
    }
}

namespace Jaltevio.Images.Filtering
{
    public partial class Functions
    {
        /// <summary>
        /// outImages would take inImages filtered by kriging with model.
        /// </summary>
        public static void Kriging(IImageCollection inImages, IImageCollection outImages, Jaltevio.Images.Filtering.Kriging.IModel model, bool useROI)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image function Kriging is not available"));
        }
    }
}

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// Every value of image becomes 0, in the numeric type of the value it replaces.
        /// </summary>
        public static void Clear(IImage image)
        {
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object value = image[location];
                if (value != null)
                    image[location] = Jaltevio.Images.Enhancement.Functions.Typed(0.0, value);
            }
        }

        /// <summary>
        /// The XY plane of inIm becomes slice number index of outIm along axis (Z).
        /// </summary>
        public static void CopySlice(IImage inIm, IImage outIm, AxisEnum axis, int index)
        {
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
                outIm[new Coordinates(location.X.Value, location.Y.Value, index, AxisEnum.XYZ)] = inIm[location];
        }

        /// <summary>
        /// outIm takes the values of inIm at position: the value at location p of inIm goes to
        /// p + position where that lies in outIm. inIm is pasted whole, its ROI left aside (SubCopy
        /// copies the box under a ROI). The values change with outIm's events off, so
        /// an outIm whose events are on raises ThumbnailsChanged once.
        /// </summary>
        public static void Paste(IImage inIm, IImage outIm, ICoordinates position)
        {
            long outX = outIm.Size.X ?? 1;
            long outY = outIm.Size.Y ?? 1;
            using (new Jaltevio.System.PropertyRestore(outIm as Image, "DisableEvents", true))
            {
                foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
                {
                    long x = location.X.Value + (position.X ?? 0);
                    long y = location.Y.Value + (position.Y ?? 0);
                    if (x >= 0 && y >= 0 && x < outX && y < outY)
                        outIm[new Coordinates(x, y)] = inIm[location];
                }
            }
        }
    }
}

namespace Jaltevio.Images.ZStacks
{
    public static partial class Functions
    {
        /// <summary>
        /// The engine's registration of img2 on img1 (their shift within maximumTranslation and
        /// its correlation) is not here; it says so.
        /// </summary>
        private static void RegisterTwoImages(IImage img1, IImage img2, out ICoordinatesD translation, out double correlation, ICoordinatesD maximumTranslation, double minimumCorrelation)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image registration is not available"));
        }
    }
}
