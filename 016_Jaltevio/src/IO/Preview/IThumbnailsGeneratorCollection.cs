using Jaltevio.System;
using Jaltevio.System.Collections;
using System.Collections.Generic;
using Jaltevio.Drawing;
using Jaltevio.Images;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// Represents a collection of thumbnails generators, raising the collection events on each change.
    /// </summary>
    public interface IThumbnailsGeneratorCollection : IList<IThumbnailsGenerator>, ICollectionEvents
    {
        /// <summary>
        /// Returns the generators that handle a file extension; unless exactMatch, those handling
        /// any extension ("*") too.
        /// </summary>
        IThumbnailsGeneratorCollection Find(string extension, bool exactMatch);

        /// <summary>
        /// Adds to images the thumbnails named in previewNames, made by the generators of the file's extension.
        /// </summary>
        void Thumbnails(string fileName, ILIStringCollection previewNames, ISizeCollection sizes, IImageCollection images);

        /// <summary>
        /// Adds to names the names of the thumbnails the generators make for a file.
        /// </summary>
        void ThumbnailNames(string fileName, ILIStringCollection names);
    }
}
