// Stand-in for the native engine's image functions that the main program's importation assistant
// (017 Controls/ImageImportationAssistantDialog.cs, Controls/Importation/ThreeD) and stain
// correction interactor (017 Interactors/StainCorrectionInteractor.cs) call: reading raw pixels,
// moving an image and the per-pixel arithmetic work on the managed Image through its size and
// pixel indexer; the cross-correlation, the two-band histogram and the convolution by a
// predefined kernel are the engine's work, which is not here, and say so.
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images.IO
{
    public partial class Functions
    {
        /// <summary>
        /// image takes the raw pixels of the file, as image's size gives them (X, Y and B): after
        /// headerSize bytes, line by line, each line after lineHeaderSize bytes; the bands of a
        /// pixel follow each other when interleaved, else each band is a whole plane after the
        /// other. Each value is of dataType, its bytes in reverse order when swapBytes.
        /// </summary>
        public static void Import(IImage image, string fileName, NumericTypeEnum dataType, int headerSize, int lineHeaderSize, bool interleaved, bool swapBytes)
        {
            long width = image.Size.X ?? 1;
            long height = image.Size.Y ?? 1;
            int bandCount = Jaltevio.Geometry.Helper.BandCount(image.Size);
            int valueSize = ValueSize(dataType);
            byte[] data = global::System.IO.File.ReadAllBytes(fileName);
            // Bytes of one line: the pixels of all bands when interleaved, else of one band.
            long lineSize = lineHeaderSize + width * valueSize * (interleaved ? bandCount : 1);
            for (long y = 0; y < height; y++)
            {
                for (long x = 0; x < width; x++)
                {
                    object[] bands = new object[bandCount];
                    for (int band = 0; band < bandCount; band++)
                    {
                        long offset = interleaved
                            ? headerSize + y * lineSize + lineHeaderSize + (x * bandCount + band) * valueSize
                            : headerSize + (band * height + y) * lineSize + lineHeaderSize + x * valueSize;
                        bands[band] = Value(data, offset, dataType, valueSize, swapBytes);
                    }
                    image[new Coordinates(x, y)] = bandCount == 1 ? bands[0] : bands;
                }
            }
        }

        private static int ValueSize(NumericTypeEnum dataType)
        {
            switch (dataType)
            {
                case NumericTypeEnum.ntInt8:
                case NumericTypeEnum.ntUInt8: return 1;
                case NumericTypeEnum.ntInt16:
                case NumericTypeEnum.ntUInt16: return 2;
                case NumericTypeEnum.ntInt32:
                case NumericTypeEnum.ntUInt32:
                case NumericTypeEnum.ntFloat: return 4;
                case NumericTypeEnum.ntInt64:
                case NumericTypeEnum.ntUInt64:
                case NumericTypeEnum.ntDouble: return 8;
            }
            throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Raw pixels of type {0} cannot be imported"), dataType));
        }

        private static object Value(byte[] data, long offset, NumericTypeEnum dataType, int valueSize, bool swapBytes)
        {
            byte[] bytes = new byte[valueSize];
            global::System.Array.Copy(data, offset, bytes, 0, valueSize);
            // The file's byte order is the machine's unless swapped.
            if (swapBytes)
                global::System.Array.Reverse(bytes);
            switch (dataType)
            {
                case NumericTypeEnum.ntInt8: return (sbyte)bytes[0];
                case NumericTypeEnum.ntUInt8: return bytes[0];
                case NumericTypeEnum.ntInt16: return global::System.BitConverter.ToInt16(bytes, 0);
                case NumericTypeEnum.ntUInt16: return global::System.BitConverter.ToUInt16(bytes, 0);
                case NumericTypeEnum.ntInt32: return global::System.BitConverter.ToInt32(bytes, 0);
                case NumericTypeEnum.ntUInt32: return global::System.BitConverter.ToUInt32(bytes, 0);
                case NumericTypeEnum.ntFloat: return global::System.BitConverter.ToSingle(bytes, 0);
                case NumericTypeEnum.ntInt64: return global::System.BitConverter.ToInt64(bytes, 0);
                case NumericTypeEnum.ntUInt64: return global::System.BitConverter.ToUInt64(bytes, 0);
                default: return global::System.BitConverter.ToDouble(bytes, 0);
            }
        }
    }
}

namespace Jaltevio.Images.Geometry
{
    public partial class Functions
    {
        /// <summary>
        /// outIm takes inIm moved by translation: each location takes the inIm value at the
        /// location minus translation (nearest pixel, as AffineMap here); the locations moved in
        /// from outside inIm hold no value. inIm and outIm may be the same image.
        /// </summary>
        public static void Translate(IImage inIm, IImage outIm, ICoordinatesD translation, InterpolationTypeEnum interpolation)
        {
            long width = inIm.Size.X ?? 1;
            long height = inIm.Size.Y ?? 1;
            object[,] values = new object[width, height];
            foreach (ICoordinates location in Locations(inIm.Size))
                values[location.X.Value, location.Y.Value] = inIm[location];
            long dx = (long)global::System.Math.Round(translation.X ?? 0.0);
            long dy = (long)global::System.Math.Round(translation.Y ?? 0.0);
            if (!object.ReferenceEquals(inIm, outIm))
                outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
            foreach (ICoordinates location in Locations(inIm.Size))
            {
                long sx = location.X.Value - dx;
                long sy = location.Y.Value - dy;
                outIm[location] = sx >= 0 && sy >= 0 && sx < width && sy < height ? values[sx, sy] : null;
            }
        }
    }
}

namespace Jaltevio.Images.Matching
{
    public partial class Functions
    {
        /// <summary>
        /// outIm would take the cross-correlation of inIm1 and inIm2 at each shift.
        /// </summary>
        public static void CrossCorrelate(IImage inIm1, IImage inIm2, IImage outIm, bool normalize)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image function CrossCorrelate is not available"));
        }
    }
}

namespace Jaltevio.Images.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// outIm would take the two-dimensional histogram of two bands of inIm, in bins of the
        /// resolutions given.
        /// </summary>
        public static void MultiBandHistogram(IImage inIm, IImage outIm, int band1, double resolution1, int band2, double resolution2)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image function MultiBandHistogram is not available"));
        }
    }
}

namespace Jaltevio.Images.Arithmetic
{
    public partial class Functions
    {
        /// <summary>
        /// Each band of each value of inIm plus value, into outIm; each keeps the numeric type it
        /// had, rounded and held in the type's range.
        /// </summary>
        public static void Add(IImage inIm, double value, IImage outIm)
        {
            Jaltevio.Images.Math.Functions.EachBand(inIm, outIm, v => v + value);
        }
    }
}

namespace Jaltevio.Images.Math
{
    public partial class Functions
    {
        /// <summary>
        /// The natural logarithm of each band of each value of inIm, into outIm; each keeps the
        /// numeric type it had.
        /// </summary>
        public static void Log(IImage inIm, IImage outIm)
        {
            EachBand(inIm, outIm, global::System.Math.Log);
        }

        /// <summary>
        /// outIm takes at each location of inIm the bands of its value turned by operation, in
        /// their numeric types (a value that is not an array of bands is band 0; a location never
        /// set holds 0).
        /// </summary>
        internal static void EachBand(IImage inIm, IImage outIm, global::System.Func<double, double> operation)
        {
            if (!object.ReferenceEquals(inIm, outIm))
                outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
            {
                object value = inIm[location];
                global::System.Array bands = value as global::System.Array;
                object[] result = new object[bands != null ? bands.Length : 1];
                for (int band = 0; band < result.Length; band++)
                {
                    object bandValue = bands != null ? bands.GetValue(band) : value;
                    double v = bandValue == null ? 0.0 : global::System.Convert.ToDouble(bandValue);
                    result[band] = Jaltevio.Images.Enhancement.Functions.Typed(operation(v), bandValue);
                }
                outIm[location] = bands != null ? (object)result : result[0];
            }
        }
    }
}

namespace Jaltevio.Images.Filtering
{
    public partial class Functions
    {
        /// <summary>
        /// outIm would take inIm convolved by the predefined kernel.
        /// </summary>
        public static void Convolve(IImage inIm, IImage outIm, PredefinedKernelEnum kernel)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image function Convolve is not available"));
        }
    }
}
