using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Jaltevio.Drawing {
    /// <summary>
    /// Properties editor compatible placeholder for <see cref="Jaltevio.Drawing.IStandardProperties"/>.
    /// </summary>
    /// <seealso cref="Jaltevio.Drawing.PropertiesPlaceHolder{Jaltevio.Drawing.IStandardProperties}"/>
    /// <seealso cref="Jaltevio.Drawing.IStandardProperties"/>
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    internal class StandardPropertiesPlaceHolder : PropertiesPlaceHolder<IStandardProperties>, IStandardProperties, IGraphicProperties {
        /// <summary>
        /// Never null after construction. Writes always go here, never to the parent.
        /// </summary>
        private IStandardProperties m_properties;
        /// <summary>
        /// May be null when the shape has no group or the group has no standard properties. In that
        /// case every getter reads the shape's own value.
        /// </summary>
        private IStandardProperties m_parentProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardPropertiesPlaceHolder"/> class.
        /// </summary>
        /// <param name="properties">The original <see cref="IStandardProperties"/> object.</param>
        /// <param name="parentProperties">The parent <see cref="IStandardProperties"/> object.</param>
        internal StandardPropertiesPlaceHolder(IStandardProperties properties, IStandardProperties parentProperties) {
            // A missing own-properties object is replaced by defaults so every getter and setter
            // can dereference it without checks.
            m_properties = properties ?? new StandardProperties();
            m_parentProperties = parentProperties;
        }

        /// <summary>
        /// [Support].Gets the original <see cref="Jaltevio.Drawing.IStandardProperties" /> object for derived field access.
        /// </summary>
        /// <returns>
        /// The original <see cref="Jaltevio.Drawing.IStandardProperties" /> object.
        /// </returns>
        internal override IStandardProperties GetProperties() {
            return m_properties;
        }

        /// <summary>
        /// Gets or sets the back color.
        /// </summary>
        /// <value>The color in which the background is drawn.</value>
        [DescriptionAttribute("The color in which the background is drawn")]
        [EditorAttribute(typeof(global::System.Drawing.Design.ColorEditor), typeof(UITypeEditor))]
        public Color? BackColor {
            // Inheritance rule shared by every property below: the parent's value is shown only
            // when the shape's override bit for that property is clear and a parent exists. For
            // example, if OverriddenProperties has only the FillColor bit set, FillColor comes
            // from the shape and BackColor from the group. Setting a value does not touch
            // OverriddenProperties here. The getter keeps returning the parent's value unless the
            // underlying properties set that bit themselves.
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.BackColor) == 0 && m_parentProperties != null) ? m_parentProperties.BackColor : m_properties.BackColor; }
            // Writes always target the shape's own properties, never the group's, so editing a
            // shape cannot change its siblings.
            set { m_properties.BackColor = value; }
        }

        /// <summary>
        /// Gets or sets the back mode.
        /// </summary>
        /// <value>The way the background is drawn.</value>
        [DescriptionAttribute("The way the background is drawn")]
        public BackModeEnum? BackMode {
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.BackMode) == 0 && m_parentProperties != null) ? m_parentProperties.BackMode : m_properties.BackMode; }
            set { m_properties.BackMode = value; }
        }

        /// <summary>
        /// Gets or sets the fill color.
        /// </summary>
        /// <value>The color used to fill shapes.</value>
        [DescriptionAttribute("The color used to fill shapes")]
        [EditorAttribute(typeof(global::System.Drawing.Design.ColorEditor), typeof(UITypeEditor))]
        public Color? FillColor {
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.FillColor) == 0 && m_parentProperties != null) ? m_parentProperties.FillColor : m_properties.FillColor; }
            set { m_properties.FillColor = value; }
        }

        /// <summary>
        /// Gets or sets the fill style.
        /// </summary>
        /// <value>The style used to fill shapes.</value>
        [DescriptionAttribute("The style used to fill shapes")]
        public FillStyleEnum? FillStyle {
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.FillStyle) == 0 && m_parentProperties != null) ? m_parentProperties.FillStyle : m_properties.FillStyle; }
            set { m_properties.FillStyle = value; }
        }

        /// <summary>
        /// Gets or sets the hatch style.
        /// </summary>
        /// <value>The hatch style used to fill shapes.</value>
        [DescriptionAttribute("The hatch style used to fill shapes")]
        public HatchStyleEnum? HatchStyle {
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.HatchStyle) == 0 && m_parentProperties != null) ? m_parentProperties.HatchStyle : m_properties.HatchStyle; }
            set { m_properties.HatchStyle = value; }
        }

        /// <summary>
        /// Gets or sets the line color.
        /// </summary>
        /// <value>The color in which lines are drawn.</value>
        [DescriptionAttribute("The color in which lines are drawn")]
        [EditorAttribute(typeof(global::System.Drawing.Design.ColorEditor), typeof(UITypeEditor))]
        public Color? LineColor {
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.LineColor) == 0 && m_parentProperties != null) ? m_parentProperties.LineColor : m_properties.LineColor; }
            set { m_properties.LineColor = value; }
        }

        /// <summary>
        /// Gets or sets the line style.
        /// </summary>
        /// <value>The style in which lines are drawn.</value>
        [DescriptionAttribute("The style in which lines are drawn")]
        public LineStyleEnum? LineStyle {
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.LineStyle) == 0 && m_parentProperties != null) ? m_parentProperties.LineStyle : m_properties.LineStyle; }
            set { m_properties.LineStyle = value; }
        }

        /// <summary>
        /// Gets or sets the width of the line.
        /// </summary>
        /// <value>The width and height of the pen used when lines are drawn.</value>
        [DescriptionAttribute("The width and height of the pen used when lines are drawn")]
        public SizeF? LineWidth {
            // Same override test as BackColor, keyed on the LineWidth bit.
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.LineWidth) == 0 && m_parentProperties != null) ? m_parentProperties.LineWidth : m_properties.LineWidth; }
            set { m_properties.LineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the raster op.
        /// </summary>
        /// <value>The raster operation used to draw the object.</value>
        [DescriptionAttribute("The raster operation used to draw the object")]
        public RasterOpEnum? RasterOp {
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.RasterOp) == 0 && m_parentProperties != null) ? m_parentProperties.RasterOp : m_properties.RasterOp; }
            set { m_properties.RasterOp = value; }
        }

        /// <summary>
        /// Gets or sets the visible flag.
        /// </summary>
        /// <value>Indicates whether the object should be drawn or not.</value>
        [DescriptionAttribute("Indicates whether the object should be drawn or not")]
        public bool? Visible {
            // Same override test as BackColor, keyed on the Visible bit. A null parent Visible
            // value passes through unchanged when inherited.
            get { return ((m_properties.OverriddenProperties & (uint)GraphicPropertyEnum.Visible) == 0 && m_parentProperties != null) ? m_parentProperties.Visible : m_properties.Visible; }
            set { m_properties.Visible = value; }
        }

        /// <summary>
        /// Gets or sets the overridden properties.
        /// </summary>
        /// <value>The flags of the overridden graphic properties.</value>
        [Browsable(false)]
        public uint OverriddenProperties {
            // Hidden from the grid because it holds the raw bit mask that the getters above test.
            // Editing it changes which values are inherited.
            get { return m_properties.OverriddenProperties; }
            set { m_properties.OverriddenProperties = value; }
        }
    }
}
