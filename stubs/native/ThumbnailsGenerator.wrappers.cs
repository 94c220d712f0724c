// Stand-in half of the engine's thumbnails generator (Jaltevio.IO.Preview.ThumbnailsGenerator): for
// a file of the formats System.Drawing reads, its picture scaled down to fit the requested size.
namespace Jaltevio.IO.Preview
{
    using global::Jaltevio.System;
    using global::Jaltevio.Images;
    using global::Jaltevio.Drawing;

    public partial class ThumbnailsGenerator : IPreviewGenerator
    {
        private readonly IStringCollection m_extensions = global::Jaltevio.IO.BitmapFormats.Extensions();

        public virtual string Description
        {
            get { return "Bitmap Thumbnails Generator"; }
        }

        public virtual IStringCollection Extensions
        {
            get { return m_extensions; }
        }

        public virtual void PreviewNames(string fileName, ILIStringCollection itemNames)
        {
            if (!itemNames.Contains(ThumbnailName()))
                itemNames.Add(ThumbnailName());
        }

        /// <summary>
        /// Adds the file's picture, only shrunk (never enlarged) to the size paired with its name,
        /// tagged with that name.
        /// </summary>
        public virtual void Thumbnails(string fileName, ILIStringCollection previewNames, ISizeCollection sizes, IImageCollection images)
        {
            if (!global::System.IO.File.Exists(fileName))
                return;
            int previewIndex = previewNames.IndexOf(ThumbnailName());
            if (previewIndex < 0)
                return;
            global::System.Drawing.Size previewSize = sizes[global::System.Math.Min(previewIndex, sizes.Count - 1)];
            global::System.Drawing.Bitmap bitmap = global::Jaltevio.IO.BitmapFormats.Load(fileName);
            double scale = global::System.Math.Min(1.0, global::System.Math.Min((double)previewSize.Width / bitmap.Width, (double)previewSize.Height / bitmap.Height));
            if (scale < 1.0)
            {
                global::System.Drawing.Bitmap full = bitmap;
                bitmap = new global::System.Drawing.Bitmap(full, global::System.Math.Max(1, (int)(full.Width * scale)), global::System.Math.Max(1, (int)(full.Height * scale)));
                full.Dispose();
            }
            IImage image = new global::Jaltevio.Images.Image(bitmap);
            ExtendedPropertiesHelper.Value[image, new LIString("Image.Thumbnail.Name")] = ThumbnailName();
            images.Add(image);
        }

        private static LIString ThumbnailName()
        {
            return new LIString("Image.Thumbnail.Default");
        }
    }
}
