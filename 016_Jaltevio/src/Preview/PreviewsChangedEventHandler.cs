/*
 * Handler signature shared by ThumbnailsChanged and PreviewExtendedPropertiesChanged.
 */
using System;

namespace Jaltevio.Preview
{
    public delegate void PreviewsChangedEventHandler(global::System.Object sender, IPreviewsChangedEventArgs e);
}
