/*
 * Delegate type for callbacks that receive one image's metadata object.
 */
namespace Jaltevio.Gallery
{
    public delegate void BackgroundLoadMetadataHandler(ImageMetadata metadata);
}
