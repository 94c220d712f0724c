/*
 * Picks the ellipse drawing settings that a property grid shows. For a shape, the view wraps the
 * shape's own settings and its shape set's settings in a place holder. For anything else, it shows
 * the drawable's stored settings or new defaults. The place holder takes the arc style from the
 * parent until any own setting is marked overridden. It converts arc angles between radians on the
 * ellipse and degrees in the grid. When the parent settings change, the grid is reselected so it
 * shows fresh values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Windows;
using Jaltevio.System;

namespace Jaltevio.Drawing
{
    using Math = global::System.Math;

    /// <summary>
    /// Encapsulates drawing properties of an ellipse.
    /// </summary>
    public class EllipsePropertiesView : GraphicPropertiesView<IEllipseProperties>
    {
        /// <summary>
        /// Create a new instance of a ellipse view.
        /// </summary>
        public EllipsePropertiesView(IDrawable drawable)
            : base(drawable)
        {
        }

        /// <summary>
        /// Returns the graphic properties.
        ///</summary>
        public override IEllipseProperties GetProperties()
        {
            IEllipseProperties draw = null;

            if (m_drawable.GraphicPropertiesCollection != null)
            {
                draw = m_drawable.GraphicPropertiesCollection.
                    Find<IEllipseProperties>();
            }

            // Only shapes have a shape set whose settings can serve as fallback values.
            if (m_drawable is IShapeND)
            {
                IEllipseProperties parentProperties = null;

                // The shape set is cast to IDrawable and its collection is used only when it
                // exists.
                if ((m_drawable as IShapeND).ShapeSet != null &&
                    ((m_drawable as IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection != null)
                {
                    parentProperties = ((m_drawable as IShapeND).ShapeSet as
                        IDrawable).GraphicPropertiesCollection.
                        Find<IEllipseProperties>();
                }

                // A change in the parent settings then refreshes the grid through
                // OnParentPropertiesPropertyChanged.
                if (parentProperties != null)
                {
                    (parentProperties as
                        IPropertyChangeEvents).PropertyChanged +=
                        new Jaltevio.System.PropertyChangedEventHandler(
                        OnParentPropertiesPropertyChanged);
                }

                // The ellipse itself is passed so the angle properties read and write it directly
                // rather than the settings object.
                return new EllipsePropertiesPlaceHolder(m_drawable as IEllipseF, draw, parentProperties);
            }
            else
            {
                // A drawable with no stored entry gets a fresh EllipseProperties, which this
                // method does not add to the collection.
                return draw ?? new EllipseProperties();
            }
        }

        private void OnParentPropertiesPropertyChanged(object sender,
            IPropertyChangedEventArgs e)
        {
            // Setting null and then the same object again makes the grid read every value anew.
            m_propertyGrid.SelectedObject = null;
            m_propertyGrid.SelectedObject = m_graphicProperties;
        }
    }

    /// <summary>
    /// Encapsulates IEllipseProperties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class EllipsePropertiesPlaceHolder : PropertiesPlaceHolder<IEllipseProperties>
        , IEllipseProperties
    {
        private IEllipseF m_ellipse;
        private IEllipseProperties m_properties;
        private IEllipseProperties m_parentProperties;

        /// <summary>
        /// Creates a new instance of a EllipsePropertiesPlaceHolder.
        /// </summary>
        internal EllipsePropertiesPlaceHolder(IEllipseF ellipse 
            , IEllipseProperties properties, IEllipseProperties parentProperties)
        {
            m_ellipse = ellipse;
            // A null argument is replaced by defaults, so the getters and setters always have an
            // object to use.
            m_properties = properties ?? new EllipseProperties();
            m_parentProperties = parentProperties;
        }

        internal override IEllipseProperties GetProperties()
        {
            return m_properties;
        }

        /// <summary>
        /// The style used to draw an ellipse arc.
        /// </summary>
        [Description("The style used to draw an ellipse arc")]
        public ArcDrawingStyleEnum? ArcDrawingStyle
        {
            get
            {
                // There is no per-value fallback here: with OverriddenProperties 0 and a parent,
                // the parent's style is returned; once any bit is set, the own style is returned
                // even when it is null.
                return
                    ((m_properties.OverriddenProperties == 0 &&
                    m_parentProperties != null) ?
                    m_parentProperties.ArcDrawingStyle :
                    m_properties.ArcDrawingStyle);
            }
            set
            {
                m_properties.ArcDrawingStyle = value;
            }
        }

        /// <summary>
        /// The end angle (for elliptical arcs).
        /// </summary>
        [Description("The end angle (for elliptical arcs)")]
        public double? EndAngle
        {
            // The ellipse holds radians and the grid shows degrees rounded to three places, so π/2
            // reads as 90 and 1 radian as 57.296; null stays null.
            get { return m_ellipse.EndAngle != null ? Math.Round((m_ellipse.EndAngle.Value * 180.0) / Math.PI, 3) : m_ellipse.EndAngle; }
            // Degrees are turned back into radians, so 180 becomes π; a null value stays null
            // through the lifted arithmetic.
            set { m_ellipse.EndAngle = value * Math.PI / 180.0; }
        }

        /// <summary>
        /// The start angle (for elliptical arcs).
        /// </summary>
        [Description("The start angle (for elliptical arcs)")]
        public double? StartAngle
        {
            // The start angle is converted the same way as the end angle, so π reads as 180.
            get { return m_ellipse.StartAngle != null ? Math.Round((m_ellipse.StartAngle.Value * 180.0) / Math.PI, 3) : m_ellipse.StartAngle; }
            set { m_ellipse.StartAngle = value * Math.PI / 180.0; }
        }

        /// <summary>
        /// A bitfield indicating what properties of this object are defined.
        /// </summary>
        [Browsable(false)]
        public uint OverriddenProperties
        {
            get
            {
                // The bitfield lives in the wrapped settings, so writing it here changes which
                // source the ArcDrawingStyle getter uses.
                return m_properties.OverriddenProperties;
            }
            set
            {
                m_properties.OverriddenProperties = value;
            }
        }
    }
}
