using System.Collections.Generic;
using System.Drawing;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images.Geometry;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images.ThreeD
{
    using Color = global::System.Drawing.Color;

    /// <summary>
    /// The held part of SliceViewer: the data it shows, its planes and the viewing settings it is
    /// given, handed back as given and told through PropertyChanged. Rendering is the engine's.
    /// </summary>
    public partial class SliceViewer
    {
        private object m_data;
        /// <summary>
        /// Starts bilinear, visible, fully opaque and pickable, with unit sub-sampling and scale
        /// factors.
        /// </summary>
        private InterpolationTypeEnum m_interpolationType = InterpolationTypeEnum.itBilinear;
        private bool m_visible = true;
        private double m_opacity = 1.0;
        private bool m_outlineVisible;
        private Color m_outlineColor = Color.White;
        private bool m_pickable = true;
        private ICoordinates m_subSamplingFactors = new Coordinates(1, 1, 1);
        private ICoordinatesD m_scaleFactors = new CoordinatesD(1.0, 1.0, 1.0);
        private bool m_fitScaleFactorsToResolution;
        private ClipModeEnum m_clipMode = ClipModeEnum.cmNone;
        private bool m_clipBoxVisible;
        private bool m_clipBoxInteractorEnabled;
        // The engine's clip box before it is placed around the data: its corners at zero.
        private IBoxD m_clipBox = new BoxD(0, 0, 0, 0, 0, 0, AxisEnum.XYZ);
        /// <summary>
        /// Readonly: ExtendedProperties always hands out this same dictionary. Changes made through
        /// it raise no PropertyChanged.
        /// </summary>
        private readonly ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();
        private IPalette m_palette;
        private IRangeEstimator m_rangeEstimator;
        private IImageToScreenMap m_imageToScreenMap;
        private bool m_usePaletteAlpha;
        /// <summary>
        /// One plane through the origin with its normal along z, planes one unit apart.
        /// </summary>
        private ICoordinatesD m_planePosition = new CoordinatesD(0.0, 0.0, 0.0);
        private ICoordinatesD m_normalVector = new CoordinatesD(0.0, 0.0, 1.0);
        private int m_planeCount = 1;
        private double m_planeSpacing = 1.0;
        private bool m_interactorEnabled;
        private bool m_interactorNormalVectorEnabled;

        /// <summary>
        /// Shows an image. The engine gives the native viewer; here the proxy is made over none.
        /// </summary>
        public unsafe SliceViewer(object data)
            : this((Jaltevio.Interop.Template.NativeBlock02*)null)
        {
            // Any object is taken. For data that is not an image, DataBounds is empty. Data has no
            // setter, so it holds for the viewer's life.
            m_data = data;
        }

        public virtual object Data
        {
            get { return m_data; }
        }

        /// <summary>
        /// The plane extent of the data when it is an image; empty otherwise.
        /// </summary>
        public virtual RectangleD DataBounds
        {
            get
            {
                IImage image = m_data as IImage;
                // A missing axis size counts as zero: 512 by null gives 512 by 0.
                return image != null && image.Size != null ? new RectangleD(0, 0, image.Size.X ?? 0, image.Size.Y ?? 0) : new RectangleD();
            }
        }

        /// <summary>
        /// Rendering the scene is the engine's; nothing is drawn here.
        /// </summary>
        public virtual void Paint(IWindow window, Rectangle rectangle, ref IException exception)
        {
        }

        public virtual InterpolationTypeEnum InterpolationType
        {
            get { return m_interpolationType; }
            // The string given is what both events carry, so it must follow the property name if
            // that is renamed.
            set { SetValue("InterpolationType", ref m_interpolationType, value); }
        }

        public virtual bool Visible
        {
            get { return m_visible; }
            set { SetValue("Visible", ref m_visible, value); }
        }

        public virtual double Opacity
        {
            get { return m_opacity; }
            // Not clamped; a value outside 0 to 1 is stored as given.
            set { SetValue("Opacity", ref m_opacity, value); }
        }

        public virtual bool OutlineVisible
        {
            get { return m_outlineVisible; }
            set { SetValue("OutlineVisible", ref m_outlineVisible, value); }
        }

        public virtual Color OutlineColor
        {
            get { return m_outlineColor; }
            set { SetValue("OutlineColor", ref m_outlineColor, value); }
        }

        public virtual bool Pickable
        {
            get { return m_pickable; }
            set { SetValue("Pickable", ref m_pickable, value); }
        }

        public virtual ICoordinates SubSamplingFactors
        {
            get { return m_subSamplingFactors; }
            set { SetValue("SubSamplingFactors", ref m_subSamplingFactors, value); }
        }

        public virtual ICoordinatesD ScaleFactors
        {
            get { return m_scaleFactors; }
            set { SetValue("ScaleFactors", ref m_scaleFactors, value); }
        }

        public virtual bool FitScaleFactorsToResolution
        {
            get { return m_fitScaleFactorsToResolution; }
            set { SetValue("FitScaleFactorsToResolution", ref m_fitScaleFactorsToResolution, value); }
        }

        public virtual ClipModeEnum ClipMode
        {
            get { return m_clipMode; }
            set { SetValue("ClipMode", ref m_clipMode, value); }
        }

        public virtual bool ClipBoxVisible
        {
            get { return m_clipBoxVisible; }
            set { SetValue("ClipBoxVisible", ref m_clipBoxVisible, value); }
        }

        public virtual bool ClipBoxInteractorEnabled
        {
            get { return m_clipBoxInteractorEnabled; }
            set { SetValue("ClipBoxInteractorEnabled", ref m_clipBoxInteractorEnabled, value); }
        }

        public virtual IBoxD ClipBox
        {
            get { return m_clipBox; }
            set { SetValue("ClipBox", ref m_clipBox, value); }
        }

        public virtual IExtendedPropertyDictionary ExtendedProperties
        {
            get { return m_extendedProperties; }
        }

        public virtual bool ExtendedPropertyExists(LIString name)
        {
            return m_extendedProperties.ContainsKey(name);
        }

        /// <summary>
        /// Stores a new value and tells it through PropertyChanging and PropertyChanged; the same
        /// value again does nothing.
        /// </summary>
        private void SetValue<T>(string propertyName, ref T field, T value)
        {
            // Uses the type's Equals, so setting the same instance again raises nothing. A change
            // made inside a held coordinates or box object is never told; only a new value set
            // through the property is.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            // Changing carries the new value while the field still holds the old one. If a handler
            // throws, the field keeps the old value and Changed is not raised.
            raise_PropertyChanging(this, new PropertyChangingEventArgs(propertyName, value));
            // Saved before the store, because the field is written through the reference. Changed
            // then carries the old value.
            T previous = field;
            field = value;
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previous));
        }

        public virtual ICoordinatesD PlanePosition
        {
            get { return m_planePosition; }
            set { SetValue("PlanePosition", ref m_planePosition, value); }
        }

        public virtual ICoordinatesD NormalVector
        {
            get { return m_normalVector; }
            set { SetValue("NormalVector", ref m_normalVector, value); }
        }

        public virtual int PlaneCount
        {
            get { return m_planeCount; }
            // Any count is stored, zero or negative included; the same holds for PlaneSpacing.
            set { SetValue("PlaneCount", ref m_planeCount, value); }
        }

        public virtual double PlaneSpacing
        {
            get { return m_planeSpacing; }
            set { SetValue("PlaneSpacing", ref m_planeSpacing, value); }
        }

        public virtual IPalette Palette
        {
            get { return m_palette; }
            set { SetValue("Palette", ref m_palette, value); }
        }

        public virtual IRangeEstimator RangeEstimator
        {
            get { return m_rangeEstimator; }
            set { SetValue("RangeEstimator", ref m_rangeEstimator, value); }
        }

        public virtual IImageToScreenMap ImageToScreenMap
        {
            get { return m_imageToScreenMap; }
            set { SetValue("ImageToScreenMap", ref m_imageToScreenMap, value); }
        }

        public virtual bool UsePaletteAlpha
        {
            get { return m_usePaletteAlpha; }
            set { SetValue("UsePaletteAlpha", ref m_usePaletteAlpha, value); }
        }

        public virtual bool InteractorEnabled
        {
            get { return m_interactorEnabled; }
            set { SetValue("InteractorEnabled", ref m_interactorEnabled, value); }
        }

        public virtual bool InteractorNormalVectorEnabled
        {
            get { return m_interactorNormalVectorEnabled; }
            set { SetValue("InteractorNormalVectorEnabled", ref m_interactorNormalVectorEnabled, value); }
        }
    }
}
