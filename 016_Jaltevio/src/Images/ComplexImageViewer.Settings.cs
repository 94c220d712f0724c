using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images
{
    /// <summary>
    /// The held part of ComplexImageViewer: the viewing settings it is given, handed back as
    /// given. Drawing the facet on a window is the engine's.
    /// </summary>
    public partial class ComplexImageViewer
    {
        private object m_data;
        private ComplexFacetEnum m_complexFacet;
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
        /// One map is kept per facet, apart from the ImageToScreenMap property.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<ComplexFacetEnum, IImageToScreenMap> m_facetImageToScreenMaps = new global::System.Collections.Generic.Dictionary<ComplexFacetEnum, IImageToScreenMap>();

        /// <summary>
        /// The map of the facet, or null when none was given.
        /// </summary>
        internal IImageToScreenMap GetImageToScreenMap(ComplexFacetEnum facet)
        {
            IImageToScreenMap map;
            // A facet never given a map reads as null, not as the shared ImageToScreenMap.
            return m_facetImageToScreenMaps.TryGetValue(facet, out map) ? map : null;
        }

        internal void SetImageToScreenMap(ComplexFacetEnum facet, IImageToScreenMap map)
        {
            // This replaces the facet's map, and a null map is stored as given.
            m_facetImageToScreenMaps[facet] = map;
        }

        public virtual object Data
        {
            get
            {
                return m_data;
            }
        }

        public virtual RectangleD DataBounds
        {
            get
            {
                IImage image = m_data as IImage;
                // Data that is not an image, or an image without a size, gives an empty rectangle.
                // An axis with no value counts as 0. A 640 by 480 image gives (0, 0, 640, 480).
                return image != null && image.Size != null ? new RectangleD(0, 0, image.Size.X ?? 0, image.Size.Y ?? 0) : new RectangleD();
            }
        }

        public virtual void Paint(IWindow window, global::System.Drawing.Rectangle rectangle, ref IException exception)
        {
        }

        /// <summary>
        /// These setters store the value as given, with no check and no repaint.
        /// </summary>
        public virtual ComplexFacetEnum ComplexFacet
        {
            get { return m_complexFacet; }
            set { m_complexFacet = value; }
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
