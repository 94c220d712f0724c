using Jaltevio.Preview;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///Loads metadata for object sets.
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class ObjectSetMetadataLoader : MetadataLoader
    {
        /// <summary>
        /// Returns the IThumbnailsProvider for the given item.
        /// Default is null.
        /// </summary>
        protected override IThumbnailsProvider FindThumbnailProvider(
            object item)
        {
            // Object sets get a provider made for this call; any other item falls back to the base
            // lookup.
            if (item is Jaltevio.ObjectSets.IObjectSet)
            {
                return new ObjectSetThumbnailProvider(item as
                    Jaltevio.ObjectSets.IObjectSet);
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
            // Object sets get a provider made for this call; any other item falls back to the base
            // lookup.
            if (item is Jaltevio.ObjectSets.IObjectSet)
            {
                return new ObjectSetPropertiesProvider(item as
                    Jaltevio.ObjectSets.IObjectSet);
            }

            return base.FindPropertiesPreviewProvider(item);
        }
    }
}
