using System.Collections.Generic;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images
{
    /// <summary>
    /// The held part of MultiBandImageViewer: the viewing settings it is given, handed back as
    /// given. Drawing the bands on a window is the engine's.
    /// </summary>
    public partial class MultiBandImageViewer
    {
        private object m_data;
        private int m_band;
        /// <summary>
        /// The only setting with a non-default start; all others begin at their type's default.
        /// </summary>
        private bool m_visible = true;
        private IPalette m_palette;
        private double? m_opacity;
        private IRangeEstimator m_rangeEstimator;
        private IImageToScreenMap m_imageToScreenMap;
        private object m_mask;
        private SizeD m_scaleFactors;
        private int m_updateInterval;
        private bool m_suspendUpdate;
        private ImageViewerInterpolationTypeEnum m_interpolationType;
        /// <summary>
        /// Maps given per band, kept apart from ImageToScreenMap; a band that was never set has no
        /// entry here.
        /// </summary>
        private Dictionary<int, IImageToScreenMap> m_bandImageToScreenMaps = new Dictionary<int, IImageToScreenMap>();

        /// <summary>
        /// The viewer that an image view makes for an image of its data.
        /// </summary>
        internal unsafe MultiBandImageViewer(IImage image)
            : this((Jaltevio.Interop.Template.Block8Part56*)null)
        {
            m_data = image;
        }

        /// <summary>
        /// The map of the band, or null when none was given.
        /// </summary>
        internal IImageToScreenMap GetImageToScreenMap(int band)
        {
            IImageToScreenMap map;
            // A band with no entry reads as null rather than throwing. A band set to null also
            // reads as null, so the two cases look the same to a caller.
            return m_bandImageToScreenMaps.TryGetValue(band, out map) ? map : null;
        }

        internal void SetImageToScreenMap(int band, IImageToScreenMap map)
        {
            // Replaces any earlier map for the band. The band is not checked against anything, so
            // negative or unused band numbers are kept too.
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
                // The extent starts at the origin, and an axis with no size counts as zero: a size
                // of 640 by null gives 640 by 0. Data that is not an image, or an image with no
                // size, gives an empty rectangle.
                return image != null && image.Size != null ? new RectangleD(0, 0, image.Size.X ?? 0, image.Size.Y ?? 0) : new RectangleD();
            }
        }

        /// <summary>
        /// Nothing is drawn here, and the exception is left as passed in.
        /// </summary>
        public virtual void Paint(IWindow window, global::System.Drawing.Rectangle rectangle, ref IException exception)
        {
        }

        public virtual int Band
        {
            get { return m_band; }
            // Stored as given, with no check against the band count and no change raised.
            set { m_band = value; }
        }

        public virtual bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public virtual IPalette Palette
        {
            get { return m_palette; }
            set { m_palette = value; }
        }

        public virtual double? Opacity
        {
            get { return m_opacity; }
            set { m_opacity = value; }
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

        public virtual object Mask
        {
            get { return m_mask; }
            set { m_mask = value; }
        }

        public virtual SizeD ScaleFactors
        {
            get { return m_scaleFactors; }
            set { m_scaleFactors = value; }
        }

        public virtual int UpdateInterval
        {
            get { return m_updateInterval; }
            set { m_updateInterval = value; }
        }

        public virtual bool SuspendUpdate
        {
            get { return m_suspendUpdate; }
            set { m_suspendUpdate = value; }
        }

        public virtual ImageViewerInterpolationTypeEnum InterpolationType
        {
            get { return m_interpolationType; }
            set { m_interpolationType = value; }
        }
    }
}
