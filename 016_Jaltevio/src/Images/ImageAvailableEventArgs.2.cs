namespace Jaltevio.Images
{
    /// <summary>
    /// The held part of ImageAvailableEventArgs: the image passed on, which a handler may replace.
    /// </summary>
    public unsafe partial class ImageAvailableEventArgs
    {
        private IImage m_image;

        public virtual IImage Image
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
            }
        }
    }

    /// <summary>
    /// The held part of ImagesAvailableEventArgs: the images passed on.
    /// </summary>
    public unsafe partial class ImagesAvailableEventArgs
    {
        private IImageCollection m_images = new ImageCollection();

        public virtual IImageCollection Images
        {
            get
            {
                return m_images;
            }
        }
    }
}
