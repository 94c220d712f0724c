// Stand-in for the native engine's image and object-set functions that 009 MeasurementTool calls,
// in the extension form it calls them (image.Clear(), attribute.ToImage(...), image.Labels(...),
// objects.Statistics(...)): filling and labelling work on the managed Image through its pixel
// indexer; the objects' bitmap shapes and their statistics are the engine's, which is not here.
using System.Collections.Generic;
using Jaltevio.Geometry;

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// Every value of image becomes value, in the numeric type of the value it replaces.
        /// </summary>
        public static void Fill(IImage image, object value)
        {
            double number = global::System.Convert.ToDouble(value);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object previous = image[location];
                image[location] = previous != null ? Jaltevio.Images.Enhancement.Functions.Typed(number, previous) : value;
            }
        }
    }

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
            Functions.Fill(image, value);
        }
    }
}

namespace Jaltevio.ObjectSets.Utility
{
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
    /// The engine's writer of TIFF files: the image's .NET bitmap, its values painted on it, is
    /// written by System.Drawing.
    /// </summary>
    internal class EngineTIFFWriter : IBitmapWriter
    {
        private readonly Jaltevio.System.IStringCollection m_extensions = new Jaltevio.System.StringCollection();

        public EngineTIFFWriter()
        {
            m_extensions.Add("tif");
            m_extensions.Add("tiff");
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
            bitmap.Save(fileName, global::System.Drawing.Imaging.ImageFormat.Tiff);
        }
    }
}
