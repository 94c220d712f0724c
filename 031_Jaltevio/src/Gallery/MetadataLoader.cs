using System;
using System.Collections.Generic;
using System.IO;

using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.Preview;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///The default image gallery metadata loader.
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class MetadataLoader
    {
        /// <summary>
        /// The key of the default thumbnail
        /// </summary>
        public static readonly LIString m_thumbnailKey      = new LIString("Image.Thumbnail.Default", false);
        /// <summary>
        /// The name of a title property
        /// </summary>
        public static readonly LIString m_titlePropertyName = new LIString("Property.Object.Name");
        /// <summary>
        /// The name of an image category property
        /// </summary>
        public static readonly LIString m_categoryPropertyName = new LIString("Property.Image.Category");
        /// <summary>
        /// The name of the image size property
        /// </summary>
        public static readonly LIString m_sizePropertyName = new LIString("Property.Image.Size");
        /// <summary>
        ///<para lang="en">
        ///Loads the requested metadata for the item. It loads the image
        ///size for images, and various other information for other
        ///items when available.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public virtual void LoadPreview(object item, ImageMetadata missingMetadata)
        {
            // The item itself is asked first, so an item that supplies its own thumbnails wins
            // over any provider a subclass would find for it.
            IThumbnailsProvider thumbnailsProvider =
                item as IThumbnailsProvider;

            if (thumbnailsProvider == null)
                thumbnailsProvider = FindThumbnailProvider(item);

            // Thumbnails are requested one name and one size at a time, so each slot of the map
            // gets its own answer from the provider.
            if (thumbnailsProvider != null)
                if (missingMetadata.m_thumbnails.Count > 0)
                    foreach (LIString previewName in
                        missingMetadata.m_thumbnails.Keys)
                    {
                        LIStringCollection requestNames =
                            new LIStringCollection();
                        requestNames.Add(previewName);

                        ImageMetadata.MultiSizeThumbnails thumbMap =
                            missingMetadata.m_thumbnails[previewName];

                        if (thumbMap.Count > 0)
                        {
                            global::System.Drawing.Size[] sizesArr =
                                new global::System.Drawing.Size[thumbMap.Count];

                            // The sizes are copied out before the loop because each slot is
                            // written back into the same map while iterating.
                            thumbMap.Keys.CopyTo(sizesArr, 0);

                            foreach (global::System.Drawing.Size size in sizesArr)
                            {
                                Drawing.SizeCollection sizes =
                                    new Drawing.SizeCollection();
                                sizes.Add(size);

                                IImageCollection thumbnails =
                                    thumbnailsProvider.Thumbnails(requestNames,
                                        sizes);

                                // A null or empty answer leaves the slot as it was, so a thumbnail
                                // the provider cannot make stays missing.
                                if (thumbnails != null &&
                                    thumbnails.Count > 0)
                                    for (int resIdx = 0;
                                        resIdx < thumbnails.Count; resIdx++)
                                    {
                                        // Every result is written into the same slot, so the slot
                                        // ends up holding the first image; with one name and one
                                        // size per call, one image is expected.
                                        IImage thumbnail = thumbnails[0];
                                        thumbMap[size] = thumbnail;
                                    }
                            }
                        }
                    }

            IPreviewExtendedPropertiesProvider propertiesProvider =
                item as IPreviewExtendedPropertiesProvider;

            if (propertiesProvider == null)
                propertiesProvider = FindPropertiesPreviewProvider(item);

            if (propertiesProvider != null)
            {
                // All requested property names go to the provider in one call; the provider may
                // add properties that were not asked for.
                LIStringCollection p_names = new LIStringCollection();

                foreach (LIString pn in missingMetadata.m_properties.Keys)
                    p_names.Add(pn);

                IExtendedPropertyDictionary previewProps =
                    propertiesProvider.PreviewExtendedProperties(p_names);

                ImageMetadata entry = new ImageMetadata();
                // If the provider returns null or a dictionary of another type, the cast gives
                // null and nothing is merged.
                entry.m_properties = previewProps as ExtendedPropertyDictionary;

                if (entry.m_properties != null)
                    missingMetadata.Merge(entry);
            }
        }

        /// <summary>
        /// Returns the IThumbnailsProvider for the given item.
        /// Default is null.
        /// </summary>
        protected virtual IThumbnailsProvider FindThumbnailProvider(
            object item)
        {
            // Base loader knows no item types; subclasses override this to map their items to a
            // provider.
            return null;
        }

        /// <summary>
        /// Returns the IPreviewExtendedPropertiesProvider for the given
        /// item. Default is null.
        /// </summary>
        protected virtual IPreviewExtendedPropertiesProvider
            FindPropertiesPreviewProvider(object item)
        {
            // Base loader knows no item types; subclasses override this to map their items to a
            // provider.
            return null;
        }

        /// <summary>
        ///<para lang="en">
        ///Loads the image properties of the given image as they are stored
        ///in the file.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public virtual void LoadImageProperties(IImage image,
            ImageMetadata missingMetadata)
        {
            // The title is filled only when it was requested and still has no value, so a title
            // set by a provider is kept.
            if (missingMetadata.m_properties.ContainsKey(m_titlePropertyName) &&
                missingMetadata.m_properties[m_titlePropertyName].Value == null &&
                image != null)
            {
                if (!string.IsNullOrEmpty(((Jaltevio.IO.ISaveable)image).FileName))
                {
                    FileInfo fileInfo = new FileInfo(((Jaltevio.IO.ISaveable)image).FileName);
                    // The title is the file name without its extension, e.g. "C:\img\scan01.tif"
                    // gives "scan01".
                    missingMetadata.m_properties[m_titlePropertyName] =
                        new ExtendedProperty(m_titlePropertyName,
                        fileInfo.Name.Substring(0, fileInfo.Name.Length -
                        fileInfo.Extension.Length));
                }
                else if (!string.IsNullOrEmpty(((Jaltevio.IO.ISaveable)image).SuggestedFileName))
                {
                    FileInfo fileInfo = new FileInfo(((Jaltevio.IO.ISaveable)image).SuggestedFileName);
                    missingMetadata.m_properties[m_titlePropertyName] =
                        new ExtendedProperty(m_titlePropertyName,
                        fileInfo.Name.Substring(0, fileInfo.Name.Length -
                        fileInfo.Extension.Length));
                }
            }

            // The size is filled only when it was requested and still has no value.
            if (missingMetadata.m_properties.ContainsKey(m_sizePropertyName) &&
                missingMetadata.m_properties[m_sizePropertyName].Value == null &&
                image != null)
            {
                missingMetadata.m_properties[m_sizePropertyName] =
                    new ExtendedProperty(m_sizePropertyName, image.Size);
            }
        }
    }
}
