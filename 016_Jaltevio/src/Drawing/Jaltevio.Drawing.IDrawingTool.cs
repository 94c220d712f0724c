namespace Jaltevio.Drawing
{
	/// <summary>
	/// The tool that draws, selects and edits shapes in a window, in the mode DrawingMode gives.
	/// </summary>
	public interface IDrawingTool
	{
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
	}
}
