/*
 * Shows a drawable's text settings in a property grid. A shape that belongs to a shape set takes
 * the set's text settings for anything it does not override. GetProperties finds the drawable's
 * own ITextProperties and, for an IShapeND, its ShapeSet's, and wraps both in a
 * TextPropertiesPlaceHolder. It subscribes to the parent's PropertyChanged so that the grid
 * reloads when the parent changes. The placeholder reads each value from the parent unless the
 * matching OverriddenProperties bit is set, and it writes only to the shape's own properties.
 */
namespace Jaltevio.Drawing
{
    public class TextPropertiesView : GraphicPropertiesView<ITextProperties>
    {
        public TextPropertiesView(IDrawable drawable)
            : base(drawable)
        {
        }

        public override ITextProperties GetProperties()
        {
            // This stays null when the collection is null or holds no ITextProperties.
            ITextProperties textProperties = null;
            
            if (m_drawable.GraphicPropertiesCollection != null)
                textProperties = m_drawable.GraphicPropertiesCollection.Find<ITextProperties>();

            if (m_drawable is Jaltevio.Geometry.IShapeND)
            {
                ITextProperties parentTextProperties = null;

                if ((m_drawable as Jaltevio.Geometry.IShapeND).ShapeSet != null &&
                    ((m_drawable as Jaltevio.Geometry.IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection != null)
                    parentTextProperties = ((m_drawable as Jaltevio.Geometry.IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection.Find<ITextProperties>();

                // A parent is watched only when one is found; without a ShapeSet the placeholder
                // reads only the shape's own values.
                if (parentTextProperties != null)
                    (parentTextProperties as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += OnParentPropertiesPropertyChanged;

                // Even with a null textProperties, the placeholder builds a fresh TextProperties,
                // so the grid always has an object to edit.
                return new TextPropertiesPlaceHolder(textProperties, parentTextProperties);
            }
            else
                return textProperties ?? new TextProperties();
        }

        private void OnParentPropertiesPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            // Setting null and then the same object again makes the grid rebind and re-read the
            // values the placeholder takes from the parent.
            m_propertyGrid.SelectedObject = null;
            m_propertyGrid.SelectedObject = m_graphicProperties;
        }
    }

    [global::System.ComponentModel.TypeConverter(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    internal class TextPropertiesPlaceHolder : PropertiesPlaceHolder<ITextProperties>, ITextProperties, IGraphicProperties
    {
        private ITextProperties m_properties;
        private ITextProperties m_parentProperties;

        /// <summary>
        /// A null properties argument is replaced by a new TextProperties, so the getters and
        /// setters below never dereference null.
        /// </summary>
        internal TextPropertiesPlaceHolder(ITextProperties properties, ITextProperties parentProperties)
        {
            m_properties = properties ?? new TextProperties();
            m_parentProperties = parentProperties;
        }

        internal override ITextProperties GetProperties()
        {
            return m_properties;
        }

        [global::System.ComponentModel.Description("Indicates whether the text should scale automatically")]
        public bool? AutoScale
        {
            // Bit 2 marks AutoScale as overridden. Example: with OverriddenProperties = 1 and a
            // parent present, 1 & 2 = 0, so AutoScale comes from the parent, while Font (1 & 1 =
            // 1) comes from the shape itself.
            get { return (((IGraphicProperties)m_properties).OverriddenProperties & 2u) == 0 && m_parentProperties != null ? m_parentProperties.AutoScale : m_properties.AutoScale; }
            // This writes only the shape's own value and leaves OverriddenProperties unchanged.
            set { m_properties.AutoScale = value; }
        }

        [global::System.ComponentModel.Description("The font used to draw the text")]
        public global::System.Drawing.Font Font
        {
            // Bit 1 marks Font as overridden; with no parent, the shape's own Font is used
            // whatever the mask holds.
            get { return (((IGraphicProperties)m_properties).OverriddenProperties & 1u) == 0 && m_parentProperties != null ? m_parentProperties.Font : m_properties.Font; }
            set { m_properties.Font = value; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public uint OverriddenProperties
        {
            // Browsable(false) keeps the mask out of the grid; it reads and writes the own
            // properties directly, so the getters above see a change at once.
            get { return ((IGraphicProperties)m_properties).OverriddenProperties; }
            set { ((IGraphicProperties)m_properties).OverriddenProperties = value; }
        }
    }
}
