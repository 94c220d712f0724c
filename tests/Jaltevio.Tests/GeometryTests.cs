using System.Collections.Generic;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Math;
using Jaltevio.Math.Classification.FuzzyLogic;
using Xunit;

namespace Jaltevio.Tests
{
	public class GeometryTests
	{
		[Fact]
		public void TheBoxOfASetOfShapesHoldsEveryShapeBox()
		{
			// As the object sets do: start from the inverted infinite box and unite the shapes' boxes.
			IShapeND[] shapes = { new RectangleF(10, 20, 4, 6), new RectangleF(-2, 8, 3, 30) };
			IBoxD result = new BoxD(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue, AxisEnum.XY);
			foreach (IShapeND shape in shapes)
				result = BoxD.Union(result, shape.BoundingBoxND);

			Assert.Equal(-2.0, result.P1.X);
			Assert.Equal(6.0, result.P1.Y);
			Assert.Equal(10.0, result.P2.X);
			Assert.Equal(30.0, result.P2.Y);
			RectangleD bounds = ((RectangleF)shapes[0]).BoundingBox;
			Assert.Equal(new[] { 4.0, 6.0, 6.0, 14.0 }, new[] { bounds.Left, bounds.Top, bounds.Width, bounds.Height });
		}

		[Fact]
		public void AMoveKeepsTheSizeAndTellsBeforeAndAfter()
		{
			RectangleF rectangle = new RectangleF(10, 20, 4, 6);
			List<string> events = new List<string>();
			rectangle.Moving += (sender, e) => events.Add("Moving " + rectangle.Left);
			rectangle.Moved += (sender, e) => events.Add("Moved " + rectangle.Left);

			rectangle.MoveTo(new CoordinatesD(100, 200));

			Assert.Equal(new[] { 100f, 200f, 106f, 214f }, new[] { rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom });
			Assert.Equal(new[] { "Moving 4", "Moved 100" }, events);
		}

		[Fact]
		public void ANewShapeTakesListenersBeforeItsHandleIsRead()
		{
			// As a property view does with the shape it shows: listen to it as soon as it is made.
			int changed = 0;
			Jaltevio.System.PropertyChangedEventHandler onChanged = (sender, e) => changed++;
			MoveEventHandler onMoved = (sender, e) => changed++;
			new RotatedRectangleF().PropertyChanged += onChanged;
			new RotatedEllipseF().PropertyChanged += onChanged;
			new MultiPolygonF().Moved += onMoved;
			new PointFSet().Moved += onMoved;
			new BitmapShape().PropertyChanged += onChanged;
			new Jaltevio.Geometry.ThreeD.PointF().Moved += onMoved;

			Assert.Equal(0, changed);
		}

		[Fact]
		public void AResizeMovesOneCornerAndTheBoxFollowsInEitherCornerOrder()
		{
			RectangleF rectangle = new RectangleF(4, 6, 10, 20);
			int resized = 0;
			rectangle.Resized += (sender, e) => resized++;

			rectangle.X2 = 1;
			rectangle.X2 = 1;

			Assert.Equal(1, resized);
			Assert.Equal(new[] { 1.0, 6.0, 3.0, 14.0 }, new[] { rectangle.BoundingBox.Left, rectangle.BoundingBox.Top, rectangle.BoundingBox.Width, rectangle.BoundingBox.Height });
			RectangleD inflated = new RectangleD(10, 10, 4, 2);
			inflated.Inflate(new global::System.Drawing.SizeF(1, 2));
			Assert.Equal(new[] { 9.0, 8.0, 6.0, 6.0 }, new[] { inflated.Left, inflated.Top, inflated.Width, inflated.Height });
		}

		[Fact]
		public void TheDistanceBetweenTwoPositionsIsTakenOnTheAxesBothHold()
		{
			ICoordinatesD offset = CoordinatesD.Subtract(new CoordinatesD(5.5, 7, 1, AxisEnum.XYZ), new CoordinatesD(2, 3));

			Assert.Equal(AxisEnum.XY, offset.Axes);
			Assert.Equal(2, offset.AxisCount);
			Assert.Equal(3.5, offset.X);
			Assert.Equal(4.0, offset.Y);
			Assert.Null(offset.Z);
			ICoordinates pixels = CoordinatesD.ToCoordinates(offset, RoundingMethodEnum.rmFloor);
			Assert.Equal(new long?[] { 3, 4 }, new[] { pixels.X, pixels.Y });
		}

		[Fact]
		public void AFuzzyClassifierTakesTheClassWhoseRangesHoldTheInputAndFallsOffOutsideThem()
		{
			// One variable: class 0 learnt from 0 and 2, class 1 from 10 and 12; one standard deviation (sqrt 2) of fuzziness.
			double[][][] learning = { new[] { new[] { 0.0 }, new[] { 2.0 } }, new[] { new[] { 10.0 }, new[] { 12.0 } } };
			double[][][] test = { new[] { new[] { 1.0 } }, new[] { new[] { 20.0 } } };
			VariableTypeEnum[][] types = { new[] { VariableTypeEnum.vtTrapezoidal }, new[] { VariableTypeEnum.vtTrapezoidal } };
			double[][] fuzzyFactors = { new[] { 1.0 }, new[] { 1.0 } };
			ClassifierGenerator generator = new ClassifierGenerator();
			generator.AutoWeights = false;
			double evaluation;

			IClassifier classifier = generator.Classifier(learning, test, types, fuzzyFactors, 0.6, out evaluation);

			Assert.Equal(0.5, evaluation);
			Assert.Equal(new[] { 0.0, 2.0 }, new[] { classifier.VariableRange[0, 0].Minimum, classifier.VariableRange[0, 0].Maximum });
			double confidence;
			Assert.Equal(1, classifier.Classify(new[] { 11.0 }, out confidence));
			Assert.Equal(1.0, confidence);
			Assert.Equal(-1, classifier.Classify(new[] { 2.0 + global::System.Math.Sqrt(2) / 2 }, out confidence));
			Assert.Equal(0.5, confidence, 9);
			classifier.VariableType[1, 0] = VariableTypeEnum.vtShoulderRight;
			Assert.Equal(new[] { 1, -1 }, classifier.Classify(new[] { new[] { 20.0 }, new[] { 5.0 } }, out double[] levels));
			Assert.Equal(new[] { 1.0, 0.0 }, levels);
		}

		[Fact]
		public void AShapeSetOwnsItsShapesBoundsThemAndStopsOpenEnumerationsOnAChange()
		{
			ShapeSet set = new ShapeSet();
			RectangleF first = new RectangleF(10, 20, 4, 6);
			RectangleF second = new RectangleF(-2, 8, 3, 30);
			int added = 0;
			set.ItemAdded += (sender, e) => added++;
			set.Add(first);
			set.Add(second);

			Assert.Equal(2, added);
			Assert.Same(set, first.ShapeSet);
			RectangleD bounds = set.DataBounds;
			Assert.Equal(new[] { -2.0, 6.0, 12.0, 24.0 }, new[] { bounds.Left, bounds.Top, bounds.Width, bounds.Height });
			IShapeND[] copy = new IShapeND[3];
			set.CopyTo(copy, 1);
			Assert.Equal(new IShapeND[] { null, first, second }, copy);
			IEnumerator<IShapeND> items = set.GetEnumerator();
			Assert.True(items.MoveNext());
			set.Remove(first);
			Assert.Null(first.ShapeSet);
			Assert.Throws<global::System.InvalidOperationException>(() => items.MoveNext());
			// A new enumeration works, and the old one stays stopped.
			IEnumerator<IShapeND> again = set.GetEnumerator();
			Assert.Throws<global::System.InvalidOperationException>(() => items.MoveNext());
			Assert.True(again.MoveNext());
			Assert.Same(second, again.Current);
			set.DisableEvents = true;
			set.Add(first);
			Assert.Equal(2, added);
		}

		[Fact]
		public void AShapesGraphicPropertiesShowItsSetsUntilItOverridesOne()
		{
			// As the arrow panel of a shape does: its own properties, else those of its shape set.
			ShapeSet set = new ShapeSet();
			set.GraphicPropertiesCollection = new GraphicPropertiesCollection();
			ArrowProperties setArrows = new ArrowProperties();
			setArrows.StartSize = 5;
			set.GraphicPropertiesCollection.Add(setArrows);
			RectangleF rectangle = new RectangleF(0, 0, 10, 10);
			set.Add(rectangle);
			ArrowPropertiesView view = new ArrowPropertiesView(rectangle);

			IArrowProperties shown = view.GetProperties();
			Assert.Equal(5f, shown.StartSize);
			shown.EndSize = 2;
			Assert.Equal(5f, shown.StartSize);
			Assert.Equal(2f, shown.EndSize);
			set.GraphicPropertiesCollection.Add(new PointProperties { Symbol = PointSymbolEnum.psRing });
			IPointProperties point = new PointPropertiesView(rectangle).GetProperties();
			point.Size = 3;
			Assert.Equal(PointSymbolEnum.psRing, point.Symbol);
			Assert.Null(set.GraphicPropertiesCollection.Find<ITextProperties>());
		}

		[Fact]
		public void AKernelFromTheEditorGridHasItsOriginAtZeroAndItsWeightsRowByRow()
		{
			// Two rows of three weights, origin on the middle cell of the first row.
			KernelView view = new KernelView(2, 3, 1, 0);
			for (int row = 0; row < 2; row++)
				for (int column = 0; column < 3; column++)
					view.SetWeight(column, row, 10 * row + column);

			Kernel kernel = view.GetKernel();

			Assert.Equal(new long?[] { -1, 0, 2, 2 }, new[] { kernel.Bounds.P1.X, kernel.Bounds.P1.Y, kernel.Bounds.P2.X, kernel.Bounds.P2.Y });
			Assert.Equal(new long?[] { 3, 2 }, new[] { kernel.Bounds.Size.X, kernel.Bounds.Size.Y });
			Assert.Equal(12.0, kernel[new Coordinates(1, 1)]);
			Assert.Equal(0.0, kernel[new Coordinates(-1, 0)]);
			Assert.True(view.IsEqualToKernel(kernel));
			kernel[new Coordinates(0, 1)] = 5;
			Assert.False(view.IsEqualToKernel(kernel));
		}

		[Fact]
		public void ADoubleClickMovesAnOriginLeftJustPastTheGridByASmallerRebuildToTheClickedCell()
		{
			// Four columns with the origin on the last, then rebuilt with three, keeping the origin.
			KernelView view = new KernelView(3, 4, 3, 0);
			view.CreateWeightsTextbox(3, 3);
			global::System.Windows.Forms.TextBox box = (global::System.Windows.Forms.TextBox)view.GetTable().GetControlFromPosition(1, 2);

			view.OnWeigthBoxDoubleClick(box, global::System.EventArgs.Empty);

			Assert.Equal(new[] { 1, 2 }, view.Origin);
			Assert.Equal(global::System.Drawing.Color.DarkOrange, box.BackColor);
		}

		[Fact]
		public void ARectangleDrawnThroughTheModeCommandsGoesToTheCurrentSetAndIsSelected()
		{
			DrawingTool tool = new DrawingTool();
			ShapeSet set = new ShapeSet();
			tool.ShapeSets.Add(set);
			tool.CurrentShapeSet = set;
			tool.PostDrawingMode = PostDrawingModeEnum.pdmSelect;
			int drawn = 0;
			tool.Drawn += (sender, e) => drawn++;

			tool.Commands.DrawingMode[DrawingModeEnum.dmRectangle].Execute();
			Assert.Equal(DrawingModeEnum.dmRectangle, tool.DrawingMode);
			Assert.True(tool.Commands.DrawingMode[DrawingModeEnum.dmRectangle].Checked);
			tool.Commands.BeginDrawing[DrawingModeEnum.dmRectangle].Execute(new global::System.Drawing.PointF(10, 20), null);
			tool.Commands.AddPoint.Execute(new global::System.Drawing.PointF(30, 50), null);
			tool.Commands.EndDrawing[DrawingModeEnum.dmRectangle].Execute();

			RectangleF rectangle = Assert.IsType<RectangleF>(Assert.Single(set));
			Assert.Equal(new[] { 10f, 20f, 30f, 50f }, new[] { rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom });
			Assert.Equal(1, drawn);
			Assert.Same(rectangle, Assert.Single(tool.Selection));
			Assert.Equal(DrawingModeEnum.dmSelect, tool.DrawingMode);
			Assert.True(tool.Commands.DrawingMode[DrawingModeEnum.dmSelect].Checked);
			Assert.False(tool.Commands.DrawingMode[DrawingModeEnum.dmRectangle].Checked);
		}

		[Fact]
		public void AnEmptyDrawnShapeIsDiscardedAndDeletingTheSelectionTakesItsShapesOutOfTheSet()
		{
			DrawingTool tool = new DrawingTool();
			ShapeSet set = new ShapeSet();
			tool.ShapeSets.Add(set);
			tool.PostDrawingMode = PostDrawingModeEnum.pdmSelect;
			int drawn = 0;
			tool.Drawn += (sender, e) => drawn++;

			// No current set: the first of the tool's sets is drawn in.
			tool.Commands.BeginDrawing[DrawingModeEnum.dmRectangle].Execute(new global::System.Drawing.PointF(5, 5), null);
			Assert.Same(set, tool.CurrentShapeSet);
			tool.Commands.EndDrawing[DrawingModeEnum.dmRectangle].Execute();
			Assert.Empty(set);
			Assert.Equal(0, drawn);

			IShapeND kept = new RectangleF(0, 0, 4, 4);
			IShapeND deleted = new RectangleF(1, 1, 2, 2);
			set.Add(kept);
			set.Add(deleted);
			tool.Selection.Add(deleted);
			tool.Commands.DeleteSelection.Execute();

			Assert.Same(kept, Assert.Single(set));
			Assert.Empty(tool.Selection);
		}
	}
}
