using System;
using System.Windows.Forms;
using System.ComponentModel;

using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Windows;
using Jaltevio.System;

namespace Jaltevio.Drawing
{
    /// <summary>
    /// Encapsulates ICenterProperties.
    /// </summary>
    public class CenterPropertiesView : GraphicPropertiesView<ICenterProperties>
    {
        /// <summary>
        /// Create a new instance of a ICenterProperties view.
        /// </summary>
        public CenterPropertiesView(IDrawable drawable)
            : base(drawable)
        {
        }

        /// <summary>
        /// Returns the graphic properties.
        ///</summary>
        public override ICenterProperties GetProperties()
        {
            // The drawable's own center settings, or null when it has none or no collection.
            ICenterProperties draw = null;

            if (m_drawable.GraphicPropertiesCollection != null)
            {
                draw = m_drawable.GraphicPropertiesCollection.
                    Find<ICenterProperties>();
            }

            // Shapes get a place holder that reads from the shape set's settings each value the
            // shape does not override.
            if (m_drawable is IShapeND)
            {
                ICenterProperties parentProperties = null;

                // The shape set is cast to IDrawable and its collection is used only when it
                // exists.
                if ((m_drawable as IShapeND).ShapeSet != null &&
                    ((m_drawable as IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection != null)
                {
                    parentProperties = ((m_drawable as IShapeND).ShapeSet as
                        IDrawable).GraphicPropertiesCollection.
                        Find<ICenterProperties>();
                }

                // Each call subscribes again and the handler is never removed, so repeated calls
                // add one more refresh per parent change.
                if (parentProperties != null)
                {
                    (parentProperties as
                        IPropertyChangeEvents).PropertyChanged +=
                        new Jaltevio.System.PropertyChangedEventHandler(
                        OnParentPropertiesPropertyChanged);
                }

                // The place holder is returned even without parent settings; it then shows only
                // the shape's own values.
                return new CenterPropertiesPlaceHolder(draw, parentProperties);
            }
            else
            {
                // A non-shape with no settings gets a new default object that is not added to its
                // collection.
                return draw ?? new CenterProperties();
            }
        }

        private void OnParentPropertiesPropertyChanged(object sender,
            IPropertyChangedEventArgs e)
        {
            // Clearing the selection first makes the grid rebuild, so values read from the parent
            // show their new state.
            m_propertyGrid.SelectedObject = null;
            m_propertyGrid.SelectedObject = m_graphicProperties;
        }
    }

    /// <summary>
    /// Encapsulates ICenterProperties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class CenterPropertiesPlaceHolder : PropertiesPlaceHolder<ICenterProperties>
        , ICenterProperties
    {
        private ICenterProperties m_properties;
        private ICenterProperties m_parentProperties;

        /// <summary>
        /// Creates a new instance of a CenterPropertiesPlaceHolder.
        /// </summary>
        internal CenterPropertiesPlaceHolder(ICenterProperties properties,
            ICenterProperties parentProperties)
        {
            // Missing own settings are replaced by a new default object, so setters never see
            // null.
            m_properties = properties ?? new CenterProperties();
            m_parentProperties = parentProperties;
        }

        internal override ICenterProperties GetProperties()
        {
            return m_properties;
        }

        /// <summary>
        /// Flag defining whether the center of the circle should be displayed
        /// or not.
        /// </summary>
        [Description("Flag defining whether the center of the circle " +
            "should be displayed or not")]
        public bool? CenterVisible
        {
            set
            {
                m_properties.CenterVisible = value;
            }
            get
            {
                // Once any bit in OverriddenProperties is set, values come from the own
                // settings, and those that were never set come from the parent.
                return
                    ((m_properties.OverriddenProperties == 0 &&
                    m_parentProperties != null) ?
                    m_parentProperties.CenterVisible :
                    (m_properties.CenterVisible ??
                    (m_parentProperties != null ? m_parentProperties.CenterVisible : null)));
            }
        }

        /// <summary>
        /// The symbol used to draw the point.
        /// </summary>
        [Description("The symbol used to draw the point")]
        public PointSymbolEnum? Symbol
        {
            get
            {
                return
                    ((m_properties.OverriddenProperties == 0 && 
                    m_parentProperties != null) ?
                    m_parentProperties.Symbol : (m_properties.Symbol ??
                    (m_parentProperties != null ? m_parentProperties.Symbol : null)));
            }
            set
            {
                m_properties.Symbol = value;
            }
        }

        /// <summary>
        /// The size of the symbol used to draw the point.
        /// </summary>
        [Description("The size of the symbol used to draw the point")]
        public Single? Size
        {
            get
            {
                return
                    ((m_properties.OverriddenProperties == 0 &&
                    m_parentProperties != null) ?
                    m_parentProperties.Size : (m_properties.Size ??
                    (m_parentProperties != null ? m_parentProperties.Size : null)));
            }
            set
            {
                m_properties.Size = value;
            }
        }

        /// <summary>
        /// The size of the symbol used to draw the point. Note that only
        /// some symbols support the inner size(circle, square, plus).
        /// </summary>
        [Description("The inner size (circle, square) of the symbol used to " +
            "draw the point")]
        public Single? InnerSize
        {
            get
            {
                return
                    ((m_properties.OverriddenProperties == 0 &&
                    m_parentProperties != null) ?
                    m_parentProperties.InnerSize : (m_properties.InnerSize ??
                    (m_parentProperties != null ? m_parentProperties.InnerSize : null)));
            }
            set
            {
                m_properties.InnerSize = value;
            }
        }

        /// <summary>
        /// Indicates whether the symbol used to draw the point is scaled
        /// as zoom increases/decreases
        /// </summary>
        [Description("Indicates whether the symbol used to draw the point is " +
            "scaled as zoom increases/decreases")]
        public bool? AutoScale
        {
            get
            {
                return
                    ((m_properties.OverriddenProperties == 0 &&
                    m_parentProperties != null) ?
                    m_parentProperties.AutoScale : (m_properties.AutoScale ??
                    (m_parentProperties != null ? m_parentProperties.AutoScale : null)));
            }
            set
            {
                m_properties.AutoScale = value;
            }
        }

        /// <summary>
        /// Indicates whether the center properties should be applied to
        /// line shapes.
        /// </summary>
        [Description("Indicates whether the center properties should be applied to " +
            "line shapes")]
        public bool? ApplyToLines
        {
            get
            {
                return
                    ((m_properties.OverriddenProperties == 0 &&
                    m_parentProperties != null) ?
                    m_parentProperties.ApplyToLines : (m_properties.ApplyToLines ??
                    (m_parentProperties != null ? m_parentProperties.ApplyToLines : null)));
            }
            set
            {
                m_properties.ApplyToLines = value;
            }
        }

        /// <summary>
        /// A bitfield indicating what properties of this object are defined.
        /// </summary>
        [Browsable(false)]
        public uint OverriddenProperties
        {
            get
            {
                // Reads and writes go to the own settings, so the parent's bits never show here.
                return m_properties.OverriddenProperties;
            }
            set
            {
                m_properties.OverriddenProperties = value;
            }
        }
    }
}
