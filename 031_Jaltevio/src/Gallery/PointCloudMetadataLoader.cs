using Jaltevio.Preview;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///Loads metadata for point clouds.
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class PointCloudMetadataLoader : MetadataLoader
    {
        /// <summary>
        /// Returns the IThumbnailsProvider for the given item.
        /// Default is null.
        /// </summary>
        protected override IThumbnailsProvider FindThumbnailProvider(
            object item)
        {
            // Point clouds get a provider made for this call; any other item falls back to the
            // base lookup.
            if (item is Jaltevio.PointClouds.IPointCloud)
            {
                return new PointCloudThumbnailProvider(item as
                    Jaltevio.PointClouds.IPointCloud);
            }

            return base.FindThumbnailProvider(item);
        }

        /// <summary>
        /// Returns the IPreviewExtendedPropertiesProvider for the given
        /// item. Default is null.
        /// </summary>
        protected override IPreviewExtendedPropertiesProvider
            FindPropertiesPreviewProvider(object item)
        {
            // Point clouds get a provider made for this call; any other item falls back to the
            // base lookup.
            if (item is Jaltevio.PointClouds.IPointCloud)
            {
                return new PointCloudPropertiesProvider(item as
                    Jaltevio.PointClouds.IPointCloud);
            }

            return base.FindPropertiesPreviewProvider(item);
        }
    }
}
