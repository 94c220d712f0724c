// Stand-in half of the engine's file writer (Jaltevio.IO.Writer): the engine's bitmap writer, which
// writes an image's .NET bitmap, its values painted on it, by System.Drawing in the format of the
// file's extension.
namespace Jaltevio.IO
{
    using global::System;
    using global::Jaltevio.System;

    public partial class Writer
    {
        private readonly IStringCollection m_extensions = BitmapFormats.Extensions();

        public virtual string Description
        {
            get { return "Bitmap"; }
        }

        public virtual Type Type
        {
            get { return typeof(global::Jaltevio.Images.IImage); }
        }

        public virtual IStringCollection Extensions
        {
            get { return m_extensions; }
        }

        public virtual void Write(string fileName, object source, ConversionOptionsEnum conversionOptions)
        {
            global::Jaltevio.Images.Image image = source as global::Jaltevio.Images.Image;
            if (image == null)
            {
                throw new global::Jaltevio.System.Exception(string.Format(Library.LocalizedString("The engine's writer of {0} is not available"), source == null ? "null" : source.GetType().Name));
            }
            global::System.Drawing.Bitmap bitmap;
            image.ToBitmap(out bitmap);
            bitmap.Save(fileName, BitmapFormats.Format(fileName));
        }
    }

    /// <summary>
    /// The file formats of the engine's bitmap reader and writer: those System.Drawing reads and
    /// writes, by extension.
    /// </summary>
    internal static class BitmapFormats
    {
        internal static IStringCollection Extensions()
        {
            IStringCollection extensions = new StringCollection();
            foreach (string extension in new string[] { "bmp", "png", "jpg", "jpeg", "gif", "tif", "tiff" })
            {
                extensions.Add(extension);
            }
            return extensions;
        }

        internal static global::System.Drawing.Imaging.ImageFormat Format(string fileName)
        {
            switch (global::System.IO.Path.GetExtension(fileName).TrimStart('.').ToLowerInvariant())
            {
                case "png":
                    return global::System.Drawing.Imaging.ImageFormat.Png;
                case "jpg":
                case "jpeg":
                    return global::System.Drawing.Imaging.ImageFormat.Jpeg;
                case "gif":
                    return global::System.Drawing.Imaging.ImageFormat.Gif;
                case "tif":
                case "tiff":
                    return global::System.Drawing.Imaging.ImageFormat.Tiff;
                default:
                    return global::System.Drawing.Imaging.ImageFormat.Bmp;
            }
        }

        /// <summary>
        /// The picture in the file, in memory: the file is not held open.
        /// </summary>
        internal static global::System.Drawing.Bitmap Load(string fileName)
        {
            using (global::System.Drawing.Bitmap file = new global::System.Drawing.Bitmap(fileName))
            {
                return new global::System.Drawing.Bitmap(file);
            }
        }
    }
}
