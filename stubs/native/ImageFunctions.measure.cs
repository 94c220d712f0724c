// Stand-in for the native engine's image and object-set functions that 009 MeasurementTool calls,
// in the extension form it calls them (image.Clear(), attribute.ToImage(...), image.Labels(...),
// objects.Statistics(...)), and Append that the measurements activity calls: labelling works on
// the managed Image through its pixel indexer, appending on the object sets;
// the objects' bitmap shapes and their statistics are the engine's, which is not here.
using System.Collections.Generic;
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
        /// order of the labels, under its "BITMAP" attribute of bitmap shapes (made when missing).
        /// The bitmap shape of each label is the engine's, which is not here: the objects' values
        /// are left unset.
        /// </summary>
        public static void Labels(Jaltevio.Images.IImage inIm, IObjectSet outOS)
        {
            SortedSet<double> labels = new SortedSet<double>();
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
            {
                object value = inIm[location];
                if (value != null && global::System.Convert.ToDouble(value) != 0.0)
                    labels.Add(global::System.Convert.ToDouble(value));
            }
            if (!outOS.Attributes.ContainsKey(new Jaltevio.System.LIString("BITMAP")))
                outOS.Attributes.Add(typeof(Jaltevio.Geometry.TwoD.IBitmapShape), "BITMAP");
            for (int label = 0; label < labels.Count; label++)
                outOS.Objects.Add();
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
        /// Would add to objects the statistics of image's values under each object's bitmap shape;
        /// the shapes' pixels are the engine's, which is not here.
        /// </summary>
        public static void Statistics(IObjectSet objects, Jaltevio.Images.IImage image, StatisticsEnum[] statistics)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's object-set function Statistics is not available"));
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
    /// System.Drawing on a managed stream (whose path Mono maps), in its extension's format.
    /// </summary>
    internal class EngineTIFFWriter : IBitmapWriter
    {
        private readonly Jaltevio.System.IStringCollection m_extensions = new Jaltevio.System.StringCollection();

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
                bitmap.Save(stream, extension == ".bmp" ? global::System.Drawing.Imaging.ImageFormat.Bmp
                    : extension == ".jpg" || extension == ".jpeg" ? global::System.Drawing.Imaging.ImageFormat.Jpeg
                    : extension == ".png" ? global::System.Drawing.Imaging.ImageFormat.Png
                    : global::System.Drawing.Imaging.ImageFormat.Tiff);
            }
        }
    }
}
