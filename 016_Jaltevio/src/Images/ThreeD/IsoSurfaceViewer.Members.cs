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
    /// The held part of IsoSurfaceViewer: the data it shows and the viewing settings it is given,
    /// handed back as given and told through PropertyChanged. Extracting and rendering the
    /// iso-surface is the engine's: no surface mesh is made here, so Polyhedron is null.
    /// </summary>
    public partial class IsoSurfaceViewer
    {
        private object m_data;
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
        private readonly ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();
        private double m_isoValue;
        private Color m_color = Color.White;
        private Color m_backFaceColor = Color.White;
        private RepresentationModeEnum m_representationMode = RepresentationModeEnum.rmSurface;
        private IMeshDecimator m_meshDecimator;
        private IViewerCollection m_viewers;
        private IViewer m_parent;

        /// <summary>
        /// Shows data: an image, an attribute or a shape set. The engine gives the native viewer;
        /// here the proxy is made over none.
        /// </summary>
        public unsafe IsoSurfaceViewer(object data)
            : this((Jaltevio_.System.Template.NativeBlock01*)null)
        {
            m_data = data;
        }

        public virtual object Data
        {
            get { return m_data; }
        }

        /// <summary>
        /// When the data is a shape set, the viewers of its shapes, one an object, made with the
        /// shapes the set holds when first asked for; empty for other data.
        /// </summary>
        public virtual IViewerCollection Viewers
        {
            get
            {
                if (m_viewers == null)
                {
                    m_viewers = new ViewerCollection();
                    IShapeSet shapeSet = m_data as IShapeSet;
                    if (shapeSet != null)
                    {
                        foreach (object shape in shapeSet)
                        {
                            IsoSurfaceViewer viewer = new IsoSurfaceViewer(shape);
                            viewer.m_parent = this;
                            m_viewers.Add(viewer);
                        }
                    }
                }
                return m_viewers;
            }
        }

        /// <summary>
        /// For the viewer of one shape, the viewer of the shape set whose Viewers holds it; null
        /// for other viewers.
        /// </summary>
        public virtual IViewer Parent
        {
            get { return m_parent; }
        }

        /// <summary>
        /// The plane extent of the data when it is an image; empty otherwise.
        /// </summary>
        public virtual RectangleD DataBounds
        {
            get
            {
                IImage image = m_data as IImage;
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
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            raise_PropertyChanging(this, new PropertyChangingEventArgs(propertyName, value));
            T previous = field;
            field = value;
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previous));
        }

        public virtual double IsoValue
        {
            get { return m_isoValue; }
            set { SetValue("IsoValue", ref m_isoValue, value); }
        }

        public virtual Color Color
        {
            get { return m_color; }
            set { SetValue("Color", ref m_color, value); }
        }

        public virtual Color BackFaceColor
        {
            get { return m_backFaceColor; }
            set { SetValue("BackFaceColor", ref m_backFaceColor, value); }
        }

        public virtual RepresentationModeEnum RepresentationMode
        {
            get { return m_representationMode; }
            set { SetValue("RepresentationMode", ref m_representationMode, value); }
        }

        /// <summary>
        /// The surface mesh is the engine's iso-surface extraction, which is not here.
        /// </summary>
        public virtual Jaltevio.Geometry.ThreeD.IPolyhedronF Polyhedron
        {
            get { return null; }
        }

        public virtual IMeshDecimator MeshDecimator
        {
            get { return m_meshDecimator; }
            set { SetValue("MeshDecimator", ref m_meshDecimator, value); }
        }
    }
}
