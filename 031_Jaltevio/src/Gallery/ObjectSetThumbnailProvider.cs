using System;
using System.Collections.Generic;
using System.Drawing;

using Jaltevio.System;
using Jaltevio.ObjectSets;
using Jaltevio.Images;
using Jaltevio.Preview;
using Jaltevio.Drawing;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///Generates thumbnails for any object set.
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class ObjectSetThumbnailProvider : IThumbnailsProvider
    {
        private IObjectSet m_objectSet;
        /// <summary>
        /// The thumbnail is static, so every object set shares one image built once from the
        /// resources.
        /// </summary>
        private static IImage m_thumbnail;

        private WeakMulticastDelegate m_thumbnailsChanged;

        /// <summary>
        ///<para lang="en">
        ///Creates a new ObjectSetThumbnailProvider.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public ObjectSetThumbnailProvider(IObjectSet item)
        {
            m_objectSet = item;
        }

        /// <summary>
        ///<para lang="en">
        /// The names of thumbnails supported by this
        ///provider. This is an optional property that might return null
        ///if the provider supports any previewNames.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public ILIStringCollection ThumbnailNames
        {
            get
            {
                LIStringCollection thumbnailNames = new LIStringCollection();

                // Only attributes that can be viewed are offered as thumbnail names.
                foreach (LIString attrName in m_objectSet.Attributes.Keys)
                {
                    if (m_objectSet.Attributes[attrName] is Jaltevio.Windows.IViewable)
                    {
                        thumbnailNames.Add(attrName);
                    }
                }

                return thumbnailNames;
            }
        }

        /// <summary>
        ///<para lang="en">
        ///Generates preview images.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public IImageCollection Thumbnails(ILIStringCollection previewNames,
            ISizeCollection sizes)
        {
            LIString bitmap = new LIString("BITMAP");
            ImageCollection result = new ImageCollection();

            foreach (LIString name in previewNames)
            {
                // The default key is skipped when "BITMAP" is also requested, so that request
                // yields one image fewer than names were asked.
                if (name == MetadataLoader.m_thumbnailKey)
                {
                    if (previewNames.Contains(bitmap))
                    {
                        continue;
                    }
                }

                // The image is built lazily on first use; the requested sizes are not used, so
                // every size gets the same image.
                if (m_thumbnail == null)
                {
                    m_thumbnail = new Jaltevio.Images.Image(Jaltevio.Properties.Resources.ObjectSet_Thumbnail);
                }

                result.Add(m_thumbnail);
            }

            return result;
        }

        /// <summary>
        ///<para lang="en">
        ///Event signalling the fact that the thumbnail of an item has changed.
        ///Unregister when the thumbnails are no longer needed, so the item can
        ///be garbage collected.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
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
    }
}
