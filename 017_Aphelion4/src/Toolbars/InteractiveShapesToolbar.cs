/*
 * Builds the interactive-shapes toolbar. The constructor passes a localized title key to the
 * Toolbar base and adds one DefaultTemplate, which holds the complete item list. Each item pairs a
 * name with an image looked up by key through ResourceManager, or with the string "-" for the
 * entries named as separators. The list is fixed when the template is constructed, and nothing in
 * this code adds or removes items afterwards.
 */
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.System;
using static Jaltevio.UI.One.Library;
using Jaltevio.Windows;
using Aphelion4.Activities;
using Aphelion4.Properties;

namespace Aphelion4.Toolbars
{
	public class InteractiveShapesToolbar: Toolbar
	{
		/// <summary>
		/// The title key here is the same string DefaultTemplate passes to its own base, so
		/// renaming one leaves the two different.
		/// </summary>
		public InteractiveShapesToolbar() :
			base(new LIString("Toolbar.InteractiveShapesTool"))
		{
			// Exactly one template is added, and it is created anew for each toolbar instance, so
			// the ResourceManager lookups in DefaultTemplate run again every time a toolbar is
			// built.
			this.Add(new DefaultTemplate());
		}

		public class DefaultTemplate: ToolbarTemplate
		{
			/// <summary>
			/// Each "as System.Drawing.Bitmap" cast gives null instead of throwing when the object
			/// found isn't a Bitmap, so a wrong resource type reaches Item as a null image. The
			/// "Shape" and "Shape.Line" items share the Shape_Line image. Only the last item,
			/// ShapeArgument, passes NodeOptionsEnum.noNone.
			/// </summary>
			public DefaultTemplate() :
				base(new LIString("Toolbar.InteractiveShapesTool"),
					new Item("Select",                  ResourceManager.GetObject("Select") as System.Drawing.Bitmap),
					new Item("Shape",                   ResourceManager.GetObject("Shape_Line") as System.Drawing.Bitmap),
					new Item("Shape.HorizontalLine",    ResourceManager.GetObject("Shape_HLine") as System.Drawing.Bitmap),
					new Item("Shape.VerticalLine",      ResourceManager.GetObject("Shape_VLine") as System.Drawing.Bitmap),
					new Item("Shape.Line",              ResourceManager.GetObject("Shape_Line") as System.Drawing.Bitmap),
					new Item("Shape.Polyline",          ResourceManager.GetObject("Shape_Polyline") as System.Drawing.Bitmap),
					new Item("Shape.PolylineFreeHand",  ResourceManager.GetObject("Shape_FreehandPolyline") as System.Drawing.Bitmap),
					new Item("Shape.Point",             ResourceManager.GetObject("point_1px") as System.Drawing.Bitmap),
					new Item("Shape.Separator1",        "-"),
					new Item("Shape.Rectangle",         ResourceManager.GetObject("Shape_Rectangle") as System.Drawing.Bitmap),
					new Item("Shape.Circle3Points",     ResourceManager.GetObject("Shape_Circle3Points") as System.Drawing.Bitmap),
					new Item("Shape.CircleBoundingBox", ResourceManager.GetObject("Shape_CircleBoundingBox") as System.Drawing.Bitmap),
					new Item("Shape.CircleDiameter",    ResourceManager.GetObject("Shape_CircleDiameter") as System.Drawing.Bitmap),
					new Item("Shape.CircleRadius",      ResourceManager.GetObject("Shape_CircleRadius") as System.Drawing.Bitmap),
					new Item("Shape.Ellipse",           ResourceManager.GetObject("Shape_Ellipse") as System.Drawing.Bitmap),
					new Item("Shape.Polygon",           ResourceManager.GetObject("Shape_Polygon") as System.Drawing.Bitmap),
					new Item("Shape.PolygonFreeHand",   ResourceManager.GetObject("Shape_FreehandPolygon") as System.Drawing.Bitmap),
					new Item("Shape.Separator2",        "-"),
					new Item("Shape.Text",              ResourceManager.GetObject("Shape_Text") as System.Drawing.Bitmap),
					new Item("Separator1",              "-"),
					new Item("DeleteSelection",         ResourceManager.GetObject("Selection_Delete") as System.Drawing.Bitmap),
					new Item("Separator2",              "-"),
					new Item("Graphic",                 ResourceManager.GetObject("Graphic") as System.Drawing.Bitmap),
					new Item("Profile",                 ResourceManager.GetObject("Profile") as System.Drawing.Bitmap),
					new Item("Histogram",               ResourceManager.GetObject("Histogram") as System.Drawing.Bitmap),
					new Item("ROI",                     ResourceManager.GetObject("ROI") as System.Drawing.Bitmap),
					new Item("ShapeArgument",           ResourceManager.GetObject("ShapeArgumentTool") as System.Drawing.Bitmap, NodeOptionsEnum.noNone))
			{ }
		}
	}
}
