// Stand-in for the native engine's segmentation functions that Pads, Clocks and WCCo call (the
// threshold and the clusters as an image or as an object set) and for its TIFF reader: they work
// on the managed Image through its pixel indexer.
using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.ObjectSets;

namespace Jaltevio.Images.Segmentation
{
    public partial class Functions
    {
        /// <summary>
        /// outIm takes inIm's size and, at each location, 1 where inIm's value lies in the
        /// interval's first range (bounds included) and 0 elsewhere.
        /// </summary>
        public static void Threshold(IImage inIm, IImage outIm, IntervalD interval)
        {
            ICoordinates size = inIm.Size;
            List<ICoordinates> locations = new List<ICoordinates>(Jaltevio.Images.Geometry.Functions.Locations(size));
            byte[] values = new byte[locations.Count];
            IRangeD range = interval[0];
            for (int index = 0; index < locations.Count; index++)
            {
                object value = inIm[locations[index]];
                double level = value != null ? global::System.Convert.ToDouble(value) : 0.0;
                values[index] = (byte)(level >= range.Minimum && level <= range.Maximum ? 1 : 0);
            }
            UniformFormat format = new UniformFormat(new StorageOrder("XY"));
            format.NumericType = Jaltevio.System.NumericTypeEnum.ntUInt1;
            outIm.Reformat(format, new Coordinates(size.X ?? 1, size.Y ?? 1), ReformatOptionsEnum.roClearContent, null);
            for (int index = 0; index < locations.Count; index++)
                outIm[locations[index]] = values[index];
        }

        /// <summary>
        /// outIm takes inIm's size and, at each location of a connected part of non-zero values,
        /// the part's number (1, 2...), 0 elsewhere.
        /// </summary>
        public static void Clusters(IImage inIm, IImage outIm, PredefinedNgbGraphEnum graph)
        {
            ICoordinates size = inIm.Size;
            int[,] labels = Label(inIm, graph);
            UniformFormat format = new UniformFormat(new StorageOrder("XY"));
            format.NumericType = Jaltevio.System.NumericTypeEnum.ntUInt32;
            outIm.Reformat(format, new Coordinates(size.X ?? 1, size.Y ?? 1), ReformatOptionsEnum.roClearContent, null);
            for (int y = 0; y < labels.GetLength(1); y++)
                for (int x = 0; x < labels.GetLength(0); x++)
                    outIm[new Coordinates(x, y)] = (uint)labels[x, y];
        }

        /// <summary>
        /// The number of the connected part of non-zero values each pixel belongs to (1, 2... in
        /// the order their first pixel is met row by row), 0 for the zero pixels. Square8 joins
        /// diagonal neighbours, other graphs only the four side neighbours.
        /// </summary>
        internal static int[,] Label(IImage image, PredefinedNgbGraphEnum graph)
        {
            int width = (int)(image.Size.X ?? 1);
            int height = (int)(image.Size.Y ?? 1);
            bool diagonal = ((int)graph & 0xFF) == 8;
            int[,] labels = new int[width, height];
            bool[,] set = new bool[width, height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    object value = image[new Coordinates(x, y)];
                    set[x, y] = value != null && global::System.Convert.ToDouble(value) != 0.0;
                }
            int count = 0;
            Stack<int> pending = new Stack<int>();
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    if (!set[x, y] || labels[x, y] != 0)
                        continue;
                    labels[x, y] = ++count;
                    pending.Push(y * width + x);
                    while (pending.Count > 0)
                    {
                        int at = pending.Pop();
                        int px = at % width, py = at / width;
                        for (int dy = -1; dy <= 1; dy++)
                            for (int dx = -1; dx <= 1; dx++)
                            {
                                if ((dx == 0 && dy == 0) || (!diagonal && dx != 0 && dy != 0))
                                    continue;
                                int nx = px + dx, ny = py + dy;
                                if (nx < 0 || ny < 0 || nx >= width || ny >= height || !set[nx, ny] || labels[nx, ny] != 0)
                                    continue;
                                labels[nx, ny] = count;
                                pending.Push(ny * width + nx);
                            }
                    }
                }
            return labels;
        }
    }
}

namespace Jaltevio.ObjectSets.Bitmaps.Generation
{
    public partial class Functions
    {
        /// <summary>
        /// Adds to outOS one object a connected part of non-zero values of inIm, under its "BITMAP"
        /// attribute of bitmap shapes (made when missing): each object's bitmap shape is its part's
        /// pixels.
        /// </summary>
        public static void Clusters(Jaltevio.Images.IImage inIm, IObjectSet outOS, PredefinedNgbGraphEnum graph)
        {
            if (!outOS.Attributes.ContainsKey(new Jaltevio.System.LIString("BITMAP")))
                outOS.Attributes.Add(typeof(Jaltevio.Geometry.TwoD.IBitmapShape), "BITMAP");
            AddClusters(inIm, outOS.Attributes["BITMAP"], graph);
        }

        /// <summary>
        /// The object set of outAttribute is rebuilt: it holds one object a connected part of
        /// non-zero values of inIm, whose bitmap shape under outAttribute is its part's pixels.
        /// </summary>
        public static void Clusters(Jaltevio.Images.IImage inIm, IAttribute outAttribute, PredefinedNgbGraphEnum graph)
        {
            outAttribute.ObjectSet.Objects.Clear();
            if (outAttribute is IShapeSet)
                ((IShapeSet)outAttribute).Clear();
            AddClusters(inIm, outAttribute, graph);
        }

        private static void AddClusters(Jaltevio.Images.IImage inIm, IAttribute outAttribute, PredefinedNgbGraphEnum graph)
        {
            int[,] labels = Jaltevio.Images.Segmentation.Functions.Label(inIm, graph);
            List<Jaltevio.Geometry.TwoD.BitmapShape> parts = new List<Jaltevio.Geometry.TwoD.BitmapShape>();
            for (int y = 0; y < labels.GetLength(1); y++)
                for (int x = 0; x < labels.GetLength(0); x++)
                {
                    if (labels[x, y] == 0)
                        continue;
                    while (parts.Count < labels[x, y])
                        parts.Add(new Jaltevio.Geometry.TwoD.BitmapShape());
                    parts[labels[x, y] - 1].Pixels.Add(new global::System.Drawing.Point(x, y));
                }
            ISpatialAttribute shapes = outAttribute as ISpatialAttribute;
            foreach (Jaltevio.Geometry.TwoD.BitmapShape part in parts)
            {
                Key key = outAttribute.ObjectSet.Objects.Add();
                if (shapes != null)
                    shapes.SetValue(key, part);
            }
        }
    }
}

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// The engine's reader of TIFF files (and of BMP and JPEG files, which the programs' open
    /// dialogs offer): the file is read through a managed stream (which MONO_IOMAP serves, a path
    /// with backslashes too) by System.Drawing into an image of 8-bit grey values (the mean of a
    /// pixel's red, green and blue).
    /// </summary>
    internal class EngineTIFFReader : IBitmapReader
    {
        private readonly Jaltevio.System.IStringCollection m_extensions = new Jaltevio.System.StringCollection();

        public EngineTIFFReader()
        {
            m_extensions.Add("tif");
            m_extensions.Add("tiff");
            m_extensions.Add("bmp");
            m_extensions.Add("jpg");
            m_extensions.Add("jpeg");
        }

        public Jaltevio.System.IStringCollection Extensions { get { return m_extensions; } }
        public string Description { get { return "TIFF"; } }
        public global::System.Type Type { get { return typeof(IImage); } }
        public Jaltevio.IO.IWriter Writer { get; set; }

        public object Read(string fileName) { return Read(fileName, Jaltevio.IO.ConversionOptionsEnum.Default, null); }
        public object Read(string fileName, Jaltevio.IO.ConversionOptionsEnum conversionOptions) { return Read(fileName, conversionOptions, null); }

        public object Read(string fileName, Jaltevio.IO.ConversionOptionsEnum conversionOptions, Jaltevio.System.IExtendedPropertyDictionary extendedProperties)
        {
            Image image = new Image();
            Read(fileName, image, null, conversionOptions, extendedProperties);
            return image;
        }

        public void Read(string fileName, object target) { Read(fileName, target, null, Jaltevio.IO.ConversionOptionsEnum.Default, null); }
        public void Read(string fileName, object target, Jaltevio.IO.ConversionOptionsEnum conversionOptions) { Read(fileName, target, null, conversionOptions, null); }

        public void Read(string fileName, object target, IBox region, Jaltevio.IO.ConversionOptionsEnum conversionOptions, Jaltevio.System.IExtendedPropertyDictionary extendedProperties)
        {
            IImage image = (IImage)target;
            using (global::System.IO.Stream stream = global::System.IO.File.OpenRead(fileName))
            using (global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(stream))
            {
                image.Reformat(new UniformFormat(new StorageOrder("XY")), new Coordinates(bitmap.Width, bitmap.Height), ReformatOptionsEnum.roClearContent, null);
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        global::System.Drawing.Color color = bitmap.GetPixel(x, y);
                        image[new Coordinates(x, y)] = (byte)((color.R + color.G + color.B) / 3);
                    }
            }
        }

        public bool GetFormat(string fileName, out ICoordinates size, out IFormat format, out Jaltevio.IO.ConversionOptionsEnum conversionOptions, out Jaltevio.System.IException exception)
        {
            using (global::System.IO.Stream stream = global::System.IO.File.OpenRead(fileName))
            using (global::System.Drawing.Image file = global::System.Drawing.Image.FromStream(stream))
                size = new Coordinates(file.Width, file.Height);
            format = new UniformFormat(new StorageOrder("XY"));
            conversionOptions = Jaltevio.IO.ConversionOptionsEnum.Default;
            exception = null;
            return true;
        }
    }
}
