using System.Collections.Generic;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images
{
    /// <summary>
    /// The held part of ImageSourceViewer: the viewing settings it is given, handed back as given.
    /// Drawing the source on a window is the engine's.
    /// </summary>
    public partial class ImageSourceViewer
    {
        private object m_data;
        private int m_band;
        private IPalette m_palette;
        private IRangeEstimator m_rangeEstimator;
        private IImageToScreenMap m_imageToScreenMap;
        private IImageViewer m_imageViewer;
        private Dictionary<int, IImageToScreenMap> m_bandImageToScreenMaps = new Dictionary<int, IImageToScreenMap>();

        /// <summary>
        /// The map of the band, or null when none was given.
        /// </summary>
        internal IImageToScreenMap GetImageToScreenMap(int band)
        {
            IImageToScreenMap map;
            return m_bandImageToScreenMaps.TryGetValue(band, out map) ? map : null;
        }

        internal void SetImageToScreenMap(int band, IImageToScreenMap map)
        {
            m_bandImageToScreenMaps[band] = map;
        }

        public virtual object Data
        {
            get { return m_data; }
        }

        public virtual RectangleD DataBounds
        {
            get
            {
                IImage image = m_data as IImage;
                return image != null && image.Size != null ? new RectangleD(0, 0, image.Size.X ?? 0, image.Size.Y ?? 0) : new RectangleD();
            }
        }

        public virtual void Paint(IWindow window, global::System.Drawing.Rectangle rectangle, ref IException exception)
        {
        }

        public virtual int Band
        {
            get { return m_band; }
            set { m_band = value; }
        }

        public virtual IPalette Palette
        {
            get { return m_palette; }
            set { m_palette = value; }
        }

        public virtual IRangeEstimator RangeEstimator
        {
            get { return m_rangeEstimator; }
            set { m_rangeEstimator = value; }
        }

        public virtual IImageToScreenMap ImageToScreenMap
        {
            get { return m_imageToScreenMap; }
            set { m_imageToScreenMap = value; }
        }

        /// <summary>
        /// The image viewer the source is shown through, as the engine gives it.
        /// </summary>
        public virtual IImageViewer ImageViewer
        {
            get { return m_imageViewer; }
        }
    }
}
