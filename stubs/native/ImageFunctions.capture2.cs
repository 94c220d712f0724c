// Stand-in for the native engine's image functions that 031 CaptureTool calls: they work on the
// managed Image through its format, size and pixel indexer.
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
        private static object Typed(double value, object like)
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
