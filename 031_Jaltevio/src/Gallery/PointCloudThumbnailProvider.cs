using System.Collections.Generic;
using System.Drawing;

using Jaltevio.System;
using Jaltevio.PointClouds;
using Jaltevio.Images;
using Jaltevio.Preview;
using Jaltevio.Drawing;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///Generates thumbnails for any point cloud.
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class PointCloudThumbnailProvider : IThumbnailsProvider
    {
        private IPointCloud m_PointCloud;
        /// <summary>
        /// The thumbnail is static, so every point cloud shares one image built once from the
        /// resources.
        /// </summary>
        private static IImage m_thumbnail;

        private WeakMulticastDelegate m_thumbnailsChanged;

        /// <summary>
        ///<para lang="en">
        ///Creates a new PointCloudThumbnailProvider.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public PointCloudThumbnailProvider(IPointCloud item)
        {
            m_PointCloud = item;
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
                // Only this one default name is offered, whatever names are requested later.
                LIStringCollection thumbnailNames = new LIStringCollection();
                thumbnailNames.Add(new LIString("PointCloud.Thumbnail.Default"));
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
            ImageCollection result = new ImageCollection();

            // One image is returned per requested name, whatever the name; the requested sizes are
            // not used.
            foreach (LIString name in previewNames)
            {
                if (m_thumbnail == null)
                {
                    m_thumbnail = new Jaltevio.Images.Image(Jaltevio.Properties.Resources.PointCloud_Thumbnail);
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
