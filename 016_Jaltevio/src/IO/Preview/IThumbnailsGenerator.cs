using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Images;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// Makes the thumbnails of a file: one image a requested preview name and size, added to images.
    /// </summary>
    public interface IThumbnailsGenerator
    {
        void Thumbnails(string fileName, ILIStringCollection previewNames, ISizeCollection sizes, IImageCollection images);
    }
}
