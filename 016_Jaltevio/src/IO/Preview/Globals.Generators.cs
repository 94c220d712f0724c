namespace Jaltevio.IO.Preview
{
    public partial class Globals
    {
        private static ThumbnailsGeneratorCollection m_thumbnailsGenerators;
        private static readonly PreviewExtendedPropertiesGeneratorCollection m_previewExtendedPropertiesGenerators = new PreviewExtendedPropertiesGeneratorCollection();

        /// <summary>
        /// Gets the thumbnails generators of the process; each library adds its own.
        /// </summary>
        public static IThumbnailsGeneratorCollection ThumbnailsGenerators
        {
            get
            {
                if (m_thumbnailsGenerators == null)
                {
                    m_thumbnailsGenerators = new ThumbnailsGeneratorCollection();
                    // The engine's own generators are listed first.
                    Module1.AddThumbnailsGenerators(m_thumbnailsGenerators);
                }
                return m_thumbnailsGenerators;
            }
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
