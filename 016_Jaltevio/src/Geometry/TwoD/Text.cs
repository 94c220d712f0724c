/*
 * A concrete text shape whose string form is its String property; its attributes register two
 * property page views, ordered 1 and 2.
 */
namespace Jaltevio.Geometry.TwoD
{
    using Jaltevio.System;

    [PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1), PropertyPage("Jaltevio.Drawing.TextPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Texts", 2)]
    public partial class Text : TextShapeBase, IText
    {
        /// <summary>
        /// Returns String as it stands, so the result is null until String is set.
        /// </summary>
        public override string ToString()
        {
            return String;
        }
    }
}
