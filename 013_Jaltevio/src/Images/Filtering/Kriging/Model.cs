/*
 * Supplies the model's preview data. There is one fixed thumbnail name shared by all instances,
 * and a one-image collection loaded from the library's embedded resources. A ThumbnailsChanged
 * event is kept in a weak multicast delegate.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Preview;
using Jaltevio.Images;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// Implements the <see cref="IThumbnailsProvider"/> interface. 
    /// </summary>
    partial class Model : IThumbnailsProvider
    {

        #region Static members

            private static ILIStringCollection m_previewNames;

            /// <summary>
            /// The static constructor runs once per type, so every Model instance returns the same
            /// collection from ThumbnailNames.
            /// </summary>
            static Model()
            {
                m_previewNames = new LIStringCollection();
                m_previewNames.Add(new LIString("KrigingModel.Thumbnail.Default"));
            }

        #endregion

        private WeakMulticastDelegate m_ThumbnailsChanged;

        /// <summary>
        /// Gets ThumbnailNames
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual ILIStringCollection ThumbnailNames
        {
            get { return m_previewNames; }
        }

        /// <summary>
        /// Creates the preview images
        /// </summary>
        /// <param name="ThumbnailNames"></param>
        /// <param name="sizes"></param>
        /// <returns>ImageCollection</returns>
        public virtual IImageCollection Thumbnails(ILIStringCollection ThumbnailNames, Jaltevio.Drawing.ISizeCollection sizes)
        {
            // Both parameters are ignored: the result holds exactly one image, whatever names or
            // sizes are requested.
            IImageCollection imgCol = null;
            global::System.Drawing.Bitmap img = null;
                 
            // Load the preview images from embedded resources
            img = Jaltevio.Library.ResourceManager.GetObject("KrigingModel") as global::System.Drawing.Bitmap;
            // If the resource is missing or is not a Bitmap, the as cast leaves img null, and that
            // null is what gets wrapped.
            imgCol = new ImageCollection();
            imgCol.Add(new Image( img ));

            return imgCol;
        }

        private WeakMulticastDelegate GetThumbnailsChanged()
        {
            if (m_ThumbnailsChanged == null)
            {
                m_ThumbnailsChanged = new WeakMulticastDelegate();
            }
            return m_ThumbnailsChanged;
        }

        /// <summary>
        /// Occurs when the thumbnails have changed.
        /// </summary>
        public virtual event PreviewsChangedEventHandler ThumbnailsChanged
        {
            // Unlike the property events, adding or removing handlers here touches no native
            // connection; the weak delegate alone tracks them.
            add { GetThumbnailsChanged().Add(value); }
            remove { GetThumbnailsChanged().Remove(value); }
        }

        /// <summary>
        /// Raises the <see cref="ThumbnailsChanged"/> event.
        /// </summary>
        public virtual void raise_ThumbnailsChanged(object sender, IPreviewsChangedEventArgs e)
        {
            // Sender and arguments are passed to the handlers as an object array.
            GetThumbnailsChanged().Invoke(new object[] { sender, e });
        }
    
    }
}
