/*
 * Lists thumbnail names and returns an image collection for given preview names and sizes;
 * ThumbnailsChanged uses the shared preview handler.
 */
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.System;

namespace Jaltevio.Preview
{
    public interface IThumbnailsProvider
    {
        ILIStringCollection ThumbnailNames { get; }

        IImageCollection Thumbnails(ILIStringCollection previewNames, ISizeCollection sizes);

        event PreviewsChangedEventHandler ThumbnailsChanged;
    }
}
