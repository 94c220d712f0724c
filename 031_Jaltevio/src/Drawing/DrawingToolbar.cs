/*
 * Builds the drawing-tool toolbar. The constructor passes a localized title to the Toolbar base
 * and adds one DefaultTemplate. That template's item list pairs each drawing-mode name and the two
 * selection commands with an icon. Several names have a group prefix, DrawingModeClosed or
 * DrawingModeOpen, followed by a dotted shape name, and the two prefixes also appear as items of
 * their own.
 */
using System.Linq;
using static Jaltevio.Library;
using Jaltevio.Properties;
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.Windows;
using Jaltevio.System;

namespace Jaltevio.Drawing
{
    public class DrawingToolbar : Toolbar
    {
        #region Constructors and destructor

        /// <summary>
        /// The title and the template title are built from the same LIString key,
        /// "Toolbar.DrawingTool".
        /// </summary>
        public DrawingToolbar()
            : base(new LIString("Toolbar.DrawingTool"))
        {
            // A single DefaultTemplate supplies the items; any change to the item set belongs in
            // that template's constructor.
            this.Add(new DefaultTemplate());
        }

        #endregion

        #region Inner classes

        /// <summary>
        /// Holds the fixed item list passed to ToolbarTemplate. An item is either a name with an
        /// icon, a name with a "-" marker, or a name with localized text, an icon and a localized
        /// tooltip.
        /// </summary>
        public class DefaultTemplate : ToolbarTemplate
        {
            #region Constructors and destructor

            /// <summary>
            /// The items are passed in this order. DrawingModeClosed and DrawingModeOpen reuse the
            /// rectangle and line icons of their first dotted entries. The "separator" item with
            /// "-" comes before Delete_selection and Keep_selection, and only those two items carry
            /// their own text and tooltip.
            /// </summary>
            public DefaultTemplate()
                : base(
                    new LIString("Toolbar.DrawingTool"),
                new Template.Item("DrawingModeSelect", Resources.Select),
                new Template.Item("DrawingModeClosed", Resources.Shape_Rectangle),
                new Template.Item("DrawingModeOpen", Resources.Shape_Line),

                new Template.Item("DrawingModeClosed.Rectangle", Resources.Shape_Rectangle),
                new Template.Item("DrawingModeOpen.Line", Resources.Shape_Line),
                new Template.Item("DrawingModeCaliper1", Resources.Shape_Caliper),
                new Template.Item("DrawingModeClosed.Circle3Points", Resources.Shape_Circle3Points),
                new Template.Item("DrawingModeClosed.CircleBoundingBox", Resources.Shape_CircleBoundingBox),
                new Template.Item("DrawingModeClosed.CircleDiameter", Resources.Shape_CircleDiameter),
                new Template.Item("DrawingModeClosed.CircleRadius", Resources.Shape_CircleRadius),
                new Template.Item("DrawingModeClosed.Ellipse", Resources.Shape_Ellipse),
                new Template.Item("DrawingModeOpen.Polyline", Resources.Shape_Polyline),
                new Template.Item("DrawingModeClosed.Polygon", Resources.Shape_Polygon),
                new Template.Item("DrawingModeOpen.AssistedPolyline", Resources.Shape_AssistedPolyline_16),
                new Template.Item("DrawingModeClosed.AssistedPolygon", Resources.Shape_AssistedPolygon_16),
                new Template.Item("DrawingModeOpen.PolylineFreeHand", Resources.Shape_FreehandPolyline),
                new Template.Item("DrawingModeClosed.PolygonFreeHand", Resources.Shape_FreehandPolygon),
                new Template.Item("DrawingModeAngle", Resources.Shape_Angle),
                new Template.Item("DrawingModeText", Resources.Shape_Text),
                new Template.Item("DrawingModeClosed.EasyPolygonFromCircle", Resources.Shape_EasyPolygonFromCircle_16),
                new Template.Item("DrawingModeClosed.EasyPolygonFromRectangle", Resources.Shape_EasyPolygonFromRectangle_16),
                new Template.Item("DrawingModeClosed.ParallelogramFromAngle", Resources.Shape_ParallelogramFromAngle),
                new Template.Item("separator", "-"),
                new Template.Item("Delete_selection", LocalizedString("Delete selection"), Resources.Selection_Delete, LocalizedString("Delete selection")),
                new Template.Item("Keep_selection", LocalizedString("Keep selection"), Resources.Selection_Keep, LocalizedString("Keep selection")))
            {
            }

            #endregion
        }

        #endregion
    }
}
