using System.Drawing;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Image = Jaltevio.Images.Image;
using RectangleF = Jaltevio.Geometry.TwoD.RectangleF;
using PointF = System.Drawing.PointF;
using Xunit;

namespace Jaltevio.Tests
{
	public class DrawingToolsTests
	{
		/// <summary>
		/// This builds a one-row 8-bit image holding the given values, e.g. Binary(0, 0, 0, 0) is 4
		/// by 1.
		/// </summary>
		private static Image Binary(params int[] values)
		{
			UniformFormat format = new UniformFormat(new StorageOrder("XY"));
			format.NumericType = Jaltevio.System.NumericTypeEnum.ntUInt8;
			Image image = new Image(new Coordinates(values.Length, 1), format);
			for (int x = 0; x < values.Length; x++)
				image[new Coordinates(x, 0)] = (byte)values[x];
			return image;
		}

		/// <summary>
		/// This puts the image in a new view and gives the view a drawing tool. The ROI tool's set
		/// becomes the tool's current set, so shapes drawn go into the ROI.
		/// </summary>
		private static ROITool ROIToolOn(Image image, out DrawingTool drawingTool)
		{
			var view = new ImageView();
			view.Data.Add(image);
			drawingTool = new DrawingTool { Window = view };
			var tool = new ROITool { DrawingTool = drawingTool };
			drawingTool.ShapeSets.Add(tool.ShapeSet);
			drawingTool.CurrentShapeSet = tool.ShapeSet;
			return tool;
		}

		[Fact]
		public void ARectangleDrawnWithTheROIToolIsTheImagesROIUntilItsSetIsEmptied()
		{
			Image image = Binary(0, 0, 0, 0);
			DrawingTool drawingTool;
			ROITool tool = ROIToolOn(image, out drawingTool);
			Assert.Null(image.ROI);
			Assert.Equal(PostDrawingModeEnum.ReturnToPreviousMode, drawingTool.PostDrawingMode);

			drawingTool.Commands.DrawingMode[DrawingModeEnum.dmRectangle].Execute();
			// The corners are (1, 0) and (3, 1) in image coordinates.
			drawingTool.Commands.BeginDrawing[DrawingModeEnum.dmRectangle].Execute(new PointF(1, 0), null);
			drawingTool.Commands.AddPoint.Execute(new PointF(3, 1), null);
			drawingTool.Commands.EndDrawing[DrawingModeEnum.dmRectangle].Execute();

			Assert.Same(tool.ShapeSet, image.ROI);
			Assert.IsType<RectangleF>(Assert.Single(image.ROI));
			// Once drawn, the tool goes back to the mode it was in before the rectangle's.
			Assert.Equal(DrawingModeEnum.dmSelect, drawingTool.DrawingMode);

			// Emptying the set clears the ROI. An empty set is not kept as the image's ROI.
			tool.ShapeSet.Clear();
			Assert.Null(image.ROI);
		}

		[Fact]
		public void AROISetOnTheImageIsTheSetTheROIToolEdits()
		{
			Image image = Binary(0, 0, 0, 0);
			DrawingTool drawingTool;
			ROITool tool = ROIToolOn(image, out drawingTool);
			IShapeSet drawn = tool.ShapeSet;

			ShapeSet roi = new ShapeSet(new RectangleF(0, 0, 2, 1));
			// Assigning the ROI replaces the tool's set and adds it to the view's data.
			image.ROI = roi;
			Assert.Same(roi, tool.ShapeSet);
			Assert.Contains(roi, drawingTool.Window.Data);

			// A cleared ROI gives the tool a new empty set, not the one drawn before.
			image.ROI = null;
			Assert.NotNull(tool.ShapeSet);
			Assert.Empty(tool.ShapeSet);
			Assert.NotSame(drawn, tool.ShapeSet);
		}

		[Fact]
		public void TheCalibrationBarSitsInTheCornerItIsPlacedInWithItsShapes()
		{
			var image = new Image(new Coordinates(400, 300), new UniformFormat(new StorageOrder("XY")));
			var resolution = new Jaltevio.Measurements.Resolution(AxisEnum.XY);
			resolution[AxisEnum.X] = resolution[AxisEnum.Y] = 2;
			resolution.Unit[AxisEnum.X] = resolution.Unit[AxisEnum.Y] = Jaltevio.Measurements.Globals.Units["µm"];
			image.Resolution = resolution;
			// The image is 400 by 300 at 2 µm per pixel. The bar starts with background, line and
			// text, with its right and bottom on the image's edges.
			var bar = new Jaltevio.Measurements.CalibrationBar(image);
			Assert.Equal(3, bar.ShapeSet.Count);
			RectangleD bounds = ((ShapeSet)bar.ShapeSet).DataBounds;
			Assert.Equal(400.0, bounds.Right, 6);
			Assert.Equal(300.0, bounds.Bottom, 6);

			// Moved as a whole: the bar keeps its size and the line its place against the text.
			LineF line = (LineF)bar.ShapeSet[1];
			Text text = (Text)bar.ShapeSet[2];
			double gap = line.Y1 - text.Y;
			bar.Placement = Jaltevio.Measurements.CalibrationBar.PlacementEnum.pTopLeft;
			RectangleD moved = ((ShapeSet)bar.ShapeSet).DataBounds;
			Assert.Equal(0.0, moved.Left, 6);
			Assert.Equal(0.0, moved.Top, 6);
			Assert.Equal(bounds.Width, moved.Width, 6);
			Assert.Equal(gap, ((LineF)bar.ShapeSet[1]).Y1 - ((Text)bar.ShapeSet[2]).Y, 6);

			// Without its background only the line and the text are left, where they were.
			bar.BackgroundRectangleEnabled = false;
			Assert.Equal(2, bar.ShapeSet.Count);
			// Once the background is removed, the line moves to index 0.
			Assert.IsType<LineF>(bar.ShapeSet[0]);
		}

		[Fact]
		public void TheShapeAtAPointIsTheUppermostWhoseBoxGrownByTheDistanceHoldsIt()
		{
			var lower = new RectangleF(0, 0, 10, 10);
			var upper = new RectangleF(5, 5, 8, 8);
			var set = new ShapeSet(lower);
			set.Add(upper);

			// At (6, 6) both boxes hold the point, and the shape added last is uppermost.
			Assert.Same(upper, set.ObjectAt(new CoordinatesD(6, 6), 0f));
			Assert.Same(lower, set.ObjectAt(new CoordinatesD(2, 2), 0f));
			Assert.Null(set.ObjectAt(new CoordinatesD(11, 5), 0f));
			// (11, 5) is 1 past the lower box's right edge at 10, so it is outside at distance 0
			// but inside at 1.5.
			Assert.Same(lower, set.ObjectAt(new CoordinatesD(11, 5), 1.5f));
		}
	}
}
