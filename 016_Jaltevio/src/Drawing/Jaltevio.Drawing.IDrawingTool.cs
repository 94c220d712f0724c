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
		bool ConstrainedDrawingEnabled { get; set; }
		bool CycleThroughSelectionEnabled { get; set; }
		bool DiscardEmptyShapes { get; set; }
		bool FirstShapeSetAutoSelect { get; set; }
		bool ForceFreeHand { get; set; }
		bool MixedSelectionEnabled { get; set; }
		bool OnTheFlySelectionEnabled { get; set; }
		bool OverrideProperties { get; set; }
		float PolygonQuality { get; set; }
		RotationCenterModeEnum RotationCenterMode { get; set; }
		float RotationHandleDistance { get; set; }
		RotationModeEnum RotationMode { get; set; }
		SelectionModeEnum SelectionMode { get; set; }
		bool ShapeSetAutoSelect { get; set; }
		bool ShapeSetsAutoFill { get; set; }
		bool UseShadow { get; set; }
		Jaltevio.Geometry.IHighGradientChainInterpolator ChainInterpolator { get; set; }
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
		/// <summary>The alignment the developer activity sets for each new current shape set.</summary>
		None,
		/// <summary>Points placed on the centre of the pixel under the cursor.</summary>
		Center,
	}

	/// <summary>
	/// What a press in the window does: select, or draw a shape of one kind. The shape modes have
	/// the numbers of their Geometry.TwoD.ShapeDrawingModeEnum values, which the binary image
	/// editing tool casts to drawing modes.
	/// </summary>
	public enum DrawingModeEnum
	{
		dmNone = 0,
		dmSelect = 1,
		dmPoint = 2,
		dmLine = 3,
		dmCircleBoundingBox = 4,
		dmCircle3Points = 5,
		dmCircleDiameter = 6,
		dmCircleRadius = 7,
		dmEllipse = 8,
		dmRectangle = 9,
		dmArc3Points = 10,
		dmArcRadius = 11,
		dmAngle90 = 12,
		dmArrow = 13,
		dmDoubleArrow = 14,
		dmCaliper = 15,
		dmPolyline = 16,
		dmPolylineFreeHand = 17,
		dmPolygon = 18,
		dmPolygonFreeHand = 19,
		dmCaliper1 = 20,
		dmCaliper2 = 21,
		dmText = 22,
		dmPolygonsFromRectangles = 23,
		/// <summary>The drawing mode the histogram tool starts in.</summary>
		dmRepeat = 24,
		dmAssistedPolyline = 25,
		dmAssistedPolygon = 26,
		/// <summary>Select shapes, move and resize them, and insert points into them.</summary>
		SelectEditAndInsert = 27,
		dmEasyPolygonFromCircle = 28,
		dmEasyPolygonFromRectangle = 29,
		/// <summary>Move and resize the one region shape of the current shape set (the filtering segmentation tool's preview region).</summary>
		Region = 30,
		/// <summary>Move the selected shapes.</summary>
		Translate = 31,
		/// <summary>Choose the shape set drawn in (the measurements activity keeps the current
		/// shape set while in this mode).</summary>
		dmShapeSet = 32,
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
