namespace Jaltevio.IO.Preview
{
    public partial class Globals
    {
        private static readonly ThumbnailsGeneratorCollection m_thumbnailsGenerators = new ThumbnailsGeneratorCollection();
        private static readonly PreviewExtendedPropertiesGeneratorCollection m_previewExtendedPropertiesGenerators = new PreviewExtendedPropertiesGeneratorCollection();

        /// <summary>
        /// Gets the thumbnails generators of the process; each library adds its own.
        /// </summary>
        public static IThumbnailsGeneratorCollection ThumbnailsGenerators
        {
            get { return m_thumbnailsGenerators; }
        }

        /// <summary>
        /// Gets the preview extended properties generators of the process; each library adds its own.
        /// </summary>
        public static IPreviewExtendedPropertiesGeneratorCollection PreviewExtendedPropertiesGenerators
        {
            get { return m_previewExtendedPropertiesGenerators; }
        }
    }
}
