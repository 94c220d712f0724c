namespace Jaltevio.Gallery
{
    /// <summary>
    /// Raised with the metadata of an image once it has been loaded.
    /// </summary>
    public delegate void MetadataLoadedHandler(ImageMetadata metadata);
}
