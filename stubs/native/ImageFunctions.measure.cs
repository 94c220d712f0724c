// Stand-in for the native engine's image and object-set functions that 009 MeasurementTool calls,
// in the extension form it calls them (image.Clear(), attribute.ToImage(...), image.Labels(...),
// objects.Statistics(...)), and Append that the measurements activity calls: labelling works on
// the managed Image through its pixel indexer (each label's pixels its object's bitmap shape, the
// statistics of an image's values under them), appending on the object sets.
using System.Collections.Generic;
using System.Linq;
using Jaltevio.Geometry;

namespace Jaltevio.Images.Utility
{
    /// <summary>
    /// The image functions called on the image they work on.
    /// </summary>
    public static class Extensions
    {
        public static void Clear(this IImage image)
        {
            Functions.Clear(image);
        }

        public static void Fill(this IImage image, object value)
        {
            Functions.Fill(image, global::System.Convert.ToDouble(value));
        }
    }
}

namespace Jaltevio.ObjectSets.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// outOS takes the attributes (name, type) of inOS1 and of inOS2 (a name once), then the
        /// objects of inOS1 and those of inOS2 under new keys, with their values.
        /// </summary>
        public static void Append(IObjectSet inOS1, IObjectSet inOS2, IObjectSet outOS)
        {
            IObjectSet[] inputs = new IObjectSet[] { inOS1, inOS2 };
            outOS.Objects.Clear();
            outOS.Attributes.Clear();
            foreach (IObjectSet input in inputs)
                foreach (IAttribute attribute in new List<IAttribute>(input.Attributes.Values))
                    if (!outOS.Attributes.ContainsKey(attribute.Name))
                        outOS.Attributes.Add(attribute.DataType, attribute.Name);
            foreach (IObjectSet input in inputs)
            {
                List<IAttribute> attributes = new List<IAttribute>(input.Attributes.Values);
                foreach (Key key in input.Keys)
                {
                    Key appended = outOS.Objects.Add();
                    foreach (IAttribute attribute in attributes)
                        outOS.Attributes[attribute.Name][appended] = attribute[key];
                }
            }
        }
    }

    /// <summary>
    /// The object-set functions called on the attribute they work on.
    /// </summary>
    public static class Extensions
    {
        public static void ToImage(this IAttribute attribute, Jaltevio.Images.IImage image, object value)
        {
            Functions.ToImage(attribute, image, value);
        }
    }
}

namespace Jaltevio.ObjectSets.Bitmaps.Generation
{
    public partial class Functions
    {
        /// <summary>
        /// Adds to outOS one object a label (a distinct non-zero value) of inIm, in increasing
        /// order of the labels, under its "BITMAP" attribute of bitmap shapes (made when missing):
        /// each object's bitmap shape is its label's pixels.
        /// </summary>
        public static void Labels(Jaltevio.Images.IImage inIm, IObjectSet outOS)
        {
            SortedDictionary<double, Jaltevio.Geometry.TwoD.BitmapShape> labels = new SortedDictionary<double, Jaltevio.Geometry.TwoD.BitmapShape>();
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
            {
                object value = inIm[location];
                double label = value != null ? global::System.Convert.ToDouble(value) : 0.0;
                if (label == 0.0)
                    continue;
                if (!labels.ContainsKey(label))
                    labels.Add(label, new Jaltevio.Geometry.TwoD.BitmapShape());
                labels[label].Pixels.Add(new global::System.Drawing.Point((int)location.X.Value, (int)location.Y.Value));
            }
            if (!outOS.Attributes.ContainsKey(new Jaltevio.System.LIString("BITMAP")))
                outOS.Attributes.Add(typeof(Jaltevio.Geometry.TwoD.IBitmapShape), "BITMAP");
            foreach (Jaltevio.Geometry.TwoD.BitmapShape shape in labels.Values)
                ((ISpatialAttribute)outOS.Attributes["BITMAP"]).SetValue(outOS.Objects.Add(), shape);
        }
    }

    /// <summary>
    /// The object-set generation functions called on the image they work on.
    /// </summary>
    public static class Extensions
    {
        public static void Labels(this Jaltevio.Images.IImage inIm, IObjectSet outOS)
        {
            Functions.Labels(inIm, outOS);
        }
    }
}

namespace Jaltevio.ObjectSets.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// Adds to objects, in an attribute named as each statistic asked for (sAll: Minimum,
        /// Maximum, Mean, StandardDeviation, Skewness, Kurtosis, Median and Volume, the sum), that
        /// statistic of image's values under each object's bitmap shape (a pixel of several bands
        /// by the mean of its bands). The weighted centroid and the least-squares plane are the
        /// engine's, which is not here: asked for, they say so.
        /// </summary>
        public static void Statistics(IObjectSet objects, Jaltevio.Images.IImage image, StatisticsEnum[] statistics)
        {
            IAttribute shapes = new List<IAttribute>(objects.Attributes.Values).Find(attribute => typeof(Jaltevio.Geometry.TwoD.IBitmapShape).IsAssignableFrom(attribute.DataType));
            List<StatisticsEnum> asked = new List<StatisticsEnum>(statistics);
            if (asked.Contains(StatisticsEnum.sAll))
                asked = new List<StatisticsEnum> { StatisticsEnum.sMinimum, StatisticsEnum.sMaximum, StatisticsEnum.sMean, StatisticsEnum.sStandardDeviation, StatisticsEnum.sSkewness, StatisticsEnum.sKurtosis, StatisticsEnum.sMedian, StatisticsEnum.sVolume };
            foreach (StatisticsEnum statistic in asked)
            {
                if (statistic == StatisticsEnum.sWeightedCentroid || statistic >= StatisticsEnum.sLeastSquaresPlaneNormalVector)
                    throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("The engine's statistic {0} is not available"), statistic));
                string name = statistic.ToString().Substring(1);
                IAttribute values = objects.Attributes.ContainsKey(new Jaltevio.System.LIString(name)) ? objects.Attributes[name] : objects.Attributes.Add(typeof(double), name);
                foreach (Key key in objects.Keys)
                {
                    Jaltevio.Geometry.TwoD.BitmapShape shape = shapes != null ? shapes[key] as Jaltevio.Geometry.TwoD.BitmapShape : null;
                    if (shape == null || shape.Pixels.Count == 0)
                        continue;
                    List<double> levels = shape.Pixels.ConvertAll(pixel => Module1.Intensity(image[new Coordinates(pixel.X, pixel.Y)]));
                    levels.Sort();
                    double mean = levels.Average(), deviation = global::System.Math.Sqrt(levels.Average(level => (level - mean) * (level - mean)));
                    switch (statistic)
                    {
                        case StatisticsEnum.sMinimum: values[key] = levels[0]; break;
                        case StatisticsEnum.sMaximum: values[key] = levels[levels.Count - 1]; break;
                        case StatisticsEnum.sMean: values[key] = mean; break;
                        case StatisticsEnum.sStandardDeviation: values[key] = deviation; break;
                        case StatisticsEnum.sSkewness: values[key] = deviation > 0 ? levels.Average(level => global::System.Math.Pow((level - mean) / deviation, 3)) : 0.0; break;
                        case StatisticsEnum.sKurtosis: values[key] = deviation > 0 ? levels.Average(level => global::System.Math.Pow((level - mean) / deviation, 4)) : 0.0; break;
                        case StatisticsEnum.sMedian: values[key] = (levels[(levels.Count - 1) / 2] + levels[levels.Count / 2]) / 2; break;
                        default: values[key] = levels.Sum(); break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The object-set measurement functions called on the objects they work on.
    /// </summary>
    public static class Extensions
    {
        public static void Statistics(this IObjectSet objects, Jaltevio.Images.IImage image, StatisticsEnum[] statistics)
        {
            Functions.Statistics(objects, image, statistics);
        }
    }
}

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// The engine's writer of TIFF files (and of BMP, JPEG and PNG files, which AVI3DGenerator's
    /// recorder offers): the image's .NET bitmap, its values painted on it, is written by
    /// System.Drawing on a managed stream (whose path Mono maps), in its extension's format; a JPEG
    /// file at the quality the images settings give the writers of "jpg".
    /// </summary>
    internal class EngineTIFFWriter : IJPEGWriter
    {
        private readonly Jaltevio.System.IStringCollection m_extensions = new Jaltevio.System.StringCollection();

        public byte Quality { get; set; } = 100;

        public EngineTIFFWriter()
        {
            m_extensions.Add("tif");
            m_extensions.Add("tiff");
            m_extensions.Add("bmp");
            m_extensions.Add("jpg");
            m_extensions.Add("jpeg");
            m_extensions.Add("png");
        }

        public Jaltevio.System.IStringCollection Extensions { get { return m_extensions; } }
        public string Description { get { return "TIFF"; } }
        public global::System.Type Type { get { return typeof(IImage); } }

        public void Write(string fileName, object source)
        {
            Write(fileName, source, Jaltevio.IO.ConversionOptionsEnum.Default);
        }

        public void Write(string fileName, object source, Jaltevio.IO.ConversionOptionsEnum conversionOptions)
        {
            global::System.Drawing.Bitmap bitmap;
            ((Image)source).ToBitmap(out bitmap);
            using (global::System.IO.Stream stream = global::System.IO.File.Create(fileName))
            {
                string extension = global::System.IO.Path.GetExtension(fileName).ToLowerInvariant();
                if (extension == ".jpg" || extension == ".jpeg")
                {
                    global::System.Drawing.Imaging.EncoderParameters parameters = new global::System.Drawing.Imaging.EncoderParameters(1);
                    parameters.Param[0] = new global::System.Drawing.Imaging.EncoderParameter(global::System.Drawing.Imaging.Encoder.Quality, (long)Quality);
                    bitmap.Save(stream, global::System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == global::System.Drawing.Imaging.ImageFormat.Jpeg.Guid), parameters);
                }
                else
                {
                    bitmap.Save(stream, extension == ".bmp" ? global::System.Drawing.Imaging.ImageFormat.Bmp
                        : extension == ".png" ? global::System.Drawing.Imaging.ImageFormat.Png
                        : global::System.Drawing.Imaging.ImageFormat.Tiff);
                }
            }
        }
    }
}
