/*
 * Extends the metadata loader so that FileInfo items get thumbnails and preview properties from
 * generators registered for their file extension. Each provider, when created, looks up the
 * generator list for the file's extension, such as ".jpg", and keeps the first entry. Requests
 * then go to that generator, using the file's full path. With no generator, or for items that are
 * not files, the providers return empty collections. Other item types fall back to the base
 * loader's providers.
 */
using System.Collections.Generic;
using System.IO;
using Jaltevio.IO.Preview;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.Drawing;
using Jaltevio.Preview;
using Jaltevio.Geometry;
using Globals = Jaltevio.IO.Preview.Globals;

namespace Jaltevio.Gallery
{
    public class FileMetadataLoader : MetadataLoader
    {
        /// <summary>
        /// Provides thumbnails for a FileInfo
        /// </summary>
        public class FileInfoThumbnailProvider : IThumbnailsProvider
        {
            #region IThumbnailsProvider members


            object m_item = null;
            IThumbnailsGenerator m_thumbnailGenerator = null;
            WeakMulticastDelegate m_thumbnailsChanged = null;


            /// <summary>
            /// Any object is accepted, but a generator is looked up only for a FileInfo. Otherwise
            /// m_thumbnailGenerator stays null.
            /// </summary>
            public FileInfoThumbnailProvider(object item)
            {
                m_item = item;
                if (m_item is FileInfo)
                {
                    IThumbnailsGeneratorCollection gen = Globals.ThumbnailsGenerators.Find((m_item as FileInfo).Extension, false);
                    if (gen != null && gen.Count > 0)
                    {
                        m_thumbnailGenerator = gen[0]; // we take first in the list
                    }
                }
            }


            /// <summary>
            /// Always offers exactly one name, the loader's shared thumbnail key.
            /// </summary>
            public ILIStringCollection ThumbnailNames
            {
                get
                {
                    LIStringCollection names = new LIStringCollection();
                    names.Add(m_thumbnailKey);
                    return names;
                }
            }


            /// <summary>
            /// A new collection is returned on every call. The generator fills it only for a
            /// FileInfo with a generator found; a DirectoryInfo or any other item gets it back
            /// empty.
            /// </summary>
            public IImageCollection Thumbnails(ILIStringCollection previewNames, ISizeCollection sizes)
            {
                ImageCollection thumbnails = new ImageCollection();
                if (m_item is FileInfo && m_thumbnailGenerator != null)
                    m_thumbnailGenerator.Thumbnails((m_item as FileInfo).FullName, previewNames, sizes, thumbnails);
                else if (m_item is DirectoryInfo)
                {
                }
                return thumbnails;
            }


            /// <summary>
            /// The weak delegate list is created lazily on the first subscription. Removing a
            /// handler before any subscription does nothing.
            /// </summary>
            public event PreviewsChangedEventHandler ThumbnailsChanged
            {
                add
                {
                    if (m_thumbnailsChanged == null)
                        m_thumbnailsChanged = new WeakMulticastDelegate();

                    m_thumbnailsChanged.Add(value);
                }
                remove
                {
                    if (m_thumbnailsChanged != null)
                        m_thumbnailsChanged.Remove(value);
                }
            }

            #endregion
        }


        /// <summary>
        /// Provides custom properties for a FileInfo (for now only the title)
        /// </summary>
        public class FileInfoPropertiesProvider : IPreviewExtendedPropertiesProvider
        {
            #region IPreviewExtendedPropertiesProvider members


            object m_item = null;
            IPreviewExtendedPropertiesGenerator m_propertiesGenerator = null;
            WeakMulticastDelegate m_previewExtendedPropertiesChanged = null;



            /// <summary>
            /// As with thumbnails, only a FileInfo gets a generator. It is the first one registered
            /// for its extension.
            /// </summary>
            public FileInfoPropertiesProvider(object item)
            {
                m_item = item;
                if (m_item is FileInfo)
                {
                    IPreviewExtendedPropertiesGeneratorCollection gen = Globals.PreviewExtendedPropertiesGenerators.Find((m_item as FileInfo).Extension, false);
                    if (gen != null && gen.Count > 0)
                    {
                        m_propertiesGenerator = gen[0]; // we take first in the list
                    }
                }
            }


            /// <summary>
            /// m_propertiesGenerator is set only for FileInfo items, so the FileInfo cast here is
            /// reached only when the item is a file. Without a generator, the dictionary comes back
            /// empty.
            /// </summary>
            public IExtendedPropertyDictionary PreviewExtendedProperties(ILIStringCollection propertyNames)
            {
                ExtendedPropertyDictionary dic = new ExtendedPropertyDictionary();
                if (m_propertiesGenerator != null)
                    m_propertiesGenerator.PreviewExtendedProperties((m_item as FileInfo).FullName, propertyNames, dic);
                return dic;
            }


            /// <summary>
            /// Subscriptions use the same lazy weak-delegate pattern as the thumbnail provider.
            /// </summary>
            public event PreviewsChangedEventHandler PreviewExtendedPropertiesChanged
            {
                add
                {
                    if (m_previewExtendedPropertiesChanged == null)
                        m_previewExtendedPropertiesChanged = new WeakMulticastDelegate();
                    m_previewExtendedPropertiesChanged.Add(value);
                }
                remove
                {
                    if (m_previewExtendedPropertiesChanged != null)
                        m_previewExtendedPropertiesChanged.Remove(value);
                }
            }


            /// <summary>
            /// Names come from the generator, read as an IPreviewGenerator, for the file's
            /// extension. Without a generator, the collection is empty.
            /// </summary>
            public ILIStringCollection PreviewExtendedPropertyNames
            {
                get
                {
                    LIStringCollection names = new LIStringCollection();
                    if (m_propertiesGenerator != null)
                        (m_propertiesGenerator as IPreviewGenerator).PreviewNames((m_item as FileInfo).Extension, names);
                    return names;
                }
            }

            #endregion
        }


        /// <summary>
        /// A new provider, with a fresh generator lookup, is made on every call for a FileInfo.
        /// </summary>
        protected override IThumbnailsProvider FindThumbnailProvider(object item)
        {
            if (item is FileInfo)
                return new FileInfoThumbnailProvider(item as FileInfo);
            else
                return base.FindThumbnailProvider(item);
        }


        /// <summary>
        /// FileInfo items get a new file-based properties provider. Every other item is left to the
        /// base loader.
        /// </summary>
        protected override IPreviewExtendedPropertiesProvider FindPropertiesPreviewProvider(object item)
        {
            if (item is FileInfo)
                return new FileInfoPropertiesProvider(item as FileInfo);
            else
                return base.FindPropertiesPreviewProvider(item);
        }
    }
}
