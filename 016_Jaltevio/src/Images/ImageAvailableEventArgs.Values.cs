namespace Jaltevio.Images
{
    /// <summary>
    /// The held part of ImageAvailableEventArgs: the image passed on, which a handler may replace.
    /// </summary>
    public unsafe partial class ImageAvailableEventArgs
    {
        private IImage m_image;

        /// <summary>
        /// Arguments passing on an image that a managed source made.
        /// </summary>
        public ImageAvailableEventArgs(IImage image)
            : this((global::Jaltevio.Interop.Template.NativeCell24*)null)
        {
            m_image = image;
        }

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
