using System.Drawing.Design;

using Jaltevio.Geometry;

using Jaltevio.System;

namespace Jaltevio.Drawing {
    /// <summary>
    /// Drawable properties editor like view.
    /// </summary>
    /// <seealso cref="Jaltevio.Drawing.GraphicPropertiesView{Jaltevio.Drawing.IStandardProperties}"/>
    public class StandardPropertiesView : GraphicPropertiesView<IStandardProperties> {
        /// <summary>
        /// Initializes a new instance of the <see cref="StandardPropertiesView"/> class
        /// by using the given <see cref="IDrawable"/> object.
        /// </summary>
        /// <param name="drawable">The drawable object to watch.</param>
        public StandardPropertiesView(IDrawable drawable) : base(drawable) {}

        /// <summary>
        /// Gets the properties of the drawable object.
        /// </summary>
        /// <returns>The graphic properties of the drawable object.</returns>
        public override IStandardProperties GetProperties() {
            IStandardProperties properties = null;
            if(m_drawable.GraphicPropertiesCollection != null) {
                properties = m_drawable.GraphicPropertiesCollection.Find<IStandardProperties>();
            }

            // A shape gets a placeholder even when it has no group or no properties of its own, so
            // the editor always shows the same expandable layout for shapes.
            if(m_drawable is IShapeND) {
                IStandardProperties parentProperties = null;
                if((m_drawable as IShapeND).ShapeSet != null && ((m_drawable as IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection != null) {
                    // The group's collection is used only when it exists.
                    parentProperties = ((m_drawable as IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection.Find<IStandardProperties>();
                }
                // Each call subscribes the handler again and never removes it. Repeated calls
                // stack up handlers on the same group properties, and the group keeps a reference
                // to this view.
                if(parentProperties != null) {
                    ((parentProperties as IPropertyChangeEvents)).PropertyChanged += new PropertyChangedEventHandler(OnParentPropertiesPropertyChanged);
                }
                return new StandardPropertiesPlaceHolder(properties, parentProperties);
            }
            else {
                // Non-shape drawables without stored properties get a fresh default instance, so
                // callers never receive null.
                return properties ?? new StandardProperties();
            }
        }

        /// <summary>
        /// Called when the parent shapeset properties are changed.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The <see cref="Jaltevio.System.IPropertyChangedEventArgs"/> 
        /// instance containing the event data.</param>
        private void OnParentPropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e) {
            // Clearing the selection first makes the grid rebuild from the same object.
            // Reassigning the same instance directly might leave the grid showing stale inherited
            // values.
            m_propertyGrid.SelectedObject = null;
            m_propertyGrid.SelectedObject = m_graphicProperties;
        }
    }
}
