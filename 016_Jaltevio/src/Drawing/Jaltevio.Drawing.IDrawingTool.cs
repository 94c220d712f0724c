namespace Jaltevio.Drawing
{
	/// <summary>
	/// The tool that draws, selects and edits shapes in a window, in the mode DrawingMode gives.
	/// </summary>
	public interface IDrawingTool
	{
		Jaltevio.Windows.IWindow Window { get; set; }
		DrawingModeEnum DrawingMode { get; set; }
		PostDrawingModeEnum PostDrawingMode { get; set; }
		CoordinatesAlignmentEnum CoordinatesAlignment { get; set; }
		Jaltevio.Geometry.IShapeSetCollection ShapeSets { get; }
		Jaltevio.Geometry.IShapeSet CurrentShapeSet { get; set; }
		Jaltevio.Geometry.IShapeCollection Selection { get; }
		bool MultipleSelectionEnabled { get; set; }
		bool AllowMove { get; set; }
		bool AllowResize { get; set; }
		event global::System.EventHandler Drawing;
		event global::System.EventHandler Drawn;
		event global::System.EventHandler Moving;
		event global::System.EventHandler Moved;
		event global::System.EventHandler Resized;
		event global::System.EventHandler Rotated;
	}

	/// <summary>
	/// How drawn coordinates are placed against the pixel grid.
	/// </summary>
	public enum CoordinatesAlignmentEnum
	{
		caStandard,
		caFree,
		caImage,
		/// <summary>The alignment the histogram tool draws its regions with.</summary>
		caX,
		/// <summary>The alignment the profile tool draws its lines with.</summary>
		caRelative,
	}

	/// <summary>
	/// What a press in the window does: select, or draw a shape of one kind.
	/// </summary>
	public enum DrawingModeEnum
	{
		dmNone,
		dmSelect,
		dmPoint,
		dmLine,
		dmRectangle,
		dmEllipse,
		dmCircle3Points,
		dmCircleRadius,
		dmCircleDiameter,
		dmPolygon,
		dmPolyline,
		dmPolygonFreeHand,
		dmPolylineFreeHand,
		dmAssistedPolygon,
		dmAssistedPolyline,
		dmArc3Points,
		dmArcRadius,
		dmAngle90,
		dmText,
		dmArrow,
		dmDoubleArrow,
		dmCaliper,
		dmCaliper1,
		dmCaliper2,
		dmPolygonsFromRectangles,
		/// <summary>The drawing mode the histogram tool starts in.</summary>
		dmRepeat,
		/// <summary>Select shapes, move and resize them, and insert points into them.</summary>
		SelectEditAndInsert,
		/// <summary>Move and resize the one region shape of the current shape set (the filtering segmentation tool's preview region).</summary>
		Region,
	}

	/// <summary>
	/// What the drawing tool does once a shape is drawn.
	/// </summary>
	public enum PostDrawingModeEnum
	{
		pdmNone,
		pdmSelect,
		pdmDraw,
		pdmSelectThenDraw,
		pdmKeepSelection,
		/// <summary>What the histogram tool does once a region is drawn.</summary>
		pdmEdit,
		/// <summary>Goes back to the drawing mode in use before the one the shape was drawn in.</summary>
		ReturnToPreviousMode,
	}
}
