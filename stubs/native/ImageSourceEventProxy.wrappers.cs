// Stand-in half of the engine's image source event proxy (Jaltevio.Interop.ImageSourceEventProxy):
// the managed source's events are handed on to the native image source, which holds the image
// last announced under each event; it has no native listeners to raise them to.
namespace Jaltevio.Interop
{
    using global::Jaltevio.Images;

    internal partial class ImageSourceEventProxy
    {
        private unsafe void OnImageAvailable(object sender, IImageAvailableEventArgs e)
        {
            NativeStandIn.Write((void*)m_unmanagedImageSource, "ImageAvailable", e.Image);
        }

        private unsafe void OnBeforeImageAvailable(object sender, IImageAvailableEventArgs e)
        {
            NativeStandIn.Write((void*)m_unmanagedImageSource, "BeforeImageAvailable", e.Image);
        }
    }
}
