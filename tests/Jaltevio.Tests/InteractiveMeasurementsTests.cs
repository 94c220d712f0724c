using System.Linq;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Xunit;
using PointF = System.Drawing.PointF;

namespace Jaltevio.Tests
{
	public class InteractiveMeasurementsTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;

		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
		}

		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(owner);
		}

		static void Draw(DrawingTool tool, DrawingModeEnum mode, PointF begin, PointF end)
		{
			tool.Commands.DrawingMode[mode].Execute();
			tool.Commands.BeginDrawing[mode].Execute(begin, null);
			tool.Commands.AddPoint.Execute(end, null);
			tool.Commands.EndDrawing[mode].Execute();
			global::System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// In the Measurements activity on a grey image (40, a 10 × 10 blob of 200 at (30, 10)), with the
		/// Interactive Shape Measurements view showing its rows, a line from (100, 40) to (130, 80) and
		/// rectangles from (28, 8) to (40, 20) and from (60, 60) to (70, 70) drawn with the activity's
		/// drawing tool are three rows of the view with the measurements the interactive settings give
		/// their type: the line's Length 50, the first rectangle's Area (its 13 × 13 pixels). Resized to
		/// (52, 20) by the tool, the rectangle's row has its new Area; Compute gives it the mean of the
		/// image under it, and ComputeGlobal adds one row to the global view. The line deleted with
		/// Delete Selection takes its object and its row away; the second rectangle's object deleted from
		/// the view takes its shape away.
		/// </summary>
		[Fact]
		public void ShapesDrawnInTheMeasurementsActivityAreMeasuredAndListed()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			var image = new Image(new Coordinates(200, 120), new UniformFormat(new StorageOrder("XY")));
			for (int y = 0; y < 120; y++)
				for (int x = 0; x < 200; x++)
					image[new Coordinates(x, y)] = x >= 30 && x < 40 && y >= 10 && y < 20 ? 200 : 40;
			Aphelion4.Application.Project.Images.Add(image);
			global::System.Windows.Forms.Application.DoEvents();
			var measurements = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
			Aphelion4.Application.CurrentActivity = measurements;
			global::System.Windows.Forms.Application.DoEvents();
			var drawingTool = Field<DrawingTool>(measurements, "m_drawingTool");
			// The view's tab clicked: its content, docked by the main form, is activated.
			var view = Field<ObjectSetView>(measurements, "m_interactiveObjectSetView");
			view.Tag.GetType().GetMethod("Activate").Invoke(view.Tag, null);
			global::System.Windows.Forms.Application.DoEvents();

			Draw(drawingTool, DrawingModeEnum.dmLine, new PointF(100, 40), new PointF(130, 80));
			Draw(drawingTool, DrawingModeEnum.dmRectangle, new PointF(28, 8), new PointF(40, 20));
			Draw(drawingTool, DrawingModeEnum.dmRectangle, new PointF(60, 60), new PointF(70, 70));

			IObjectSet shapes = view.Data;
			Key[] keys = shapes.Keys;
			Assert.Equal(3, keys.Length);
			Assert.Equal(3, Field<global::System.Collections.IDictionary>(view, "m_keyRowMap").Count);
			// The rows in the grid's cells, which the view fills in when the grid paints.
			var keyRows = Field<global::System.Collections.Generic.Dictionary<Key, C1.Win.C1FlexGrid.Row>>(view, "m_keyRowMap");
			var rows = keys.Select(key => new[] { keyRows[key]["Length"], keyRows[key]["Area"] });
			Assert.Equal(new[] { new object[] { 50.0, null }, new object[] { null, 169.0 }, new object[] { null, 121.0 } }, rows);

			// The drawing tool's resize gesture: the rectangle selected, its corner moved, then Resized at its end.
			var rectangle = (Jaltevio.Geometry.TwoD.RectangleF)shapes[new LIString("SHAPE"), keys[1]];
			drawingTool.Selection.Add(rectangle);
			rectangle.X2 = 52;
			drawingTool.raise_Resized(drawingTool, global::System.EventArgs.Empty);
			Assert.Equal(25.0 * 13, shapes[new LIString("Area"), keys[1]]);
			global::System.Windows.Forms.Application.DoEvents();
			Assert.Equal(25.0 * 13, keyRows[keys[1]]["Area"]);

			var tool = Field<MeasurementTool>(measurements, "m_drawnShapesMeasurementTool");
			Assert.True(tool.Commands.Compute.Enabled);
			tool.Commands.Compute.Execute();
			Assert.Equal((100 * 200 + 225 * 40) / 325.0, (double)shapes[new LIString("Mean"), keys[1]], 6);
			Assert.Equal(40.0, shapes[new LIString("Mean"), keys[0]]);

			IObjectSet global = Aphelion4.Application.Project.InteractiveGlobalObjectSet;
			int globalRows = global != null ? global.Objects.Count : 0;
			tool.Commands.ComputeGlobal.Execute();
			global = Aphelion4.Application.Project.InteractiveGlobalObjectSet;
			Assert.Same(global, Field<ObjectSetView>(measurements, "m_interactiveGlobalObjectSetView").Data);
			Assert.Equal(globalRows + 1, global.Objects.Count);

			var line = shapes[new LIString("SHAPE"), keys[0]];
			// Back to the view's tab, which ComputeGlobal left for the global one.
			view.Tag.GetType().GetMethod("Activate").Invoke(view.Tag, null);
			global::System.Windows.Forms.Application.DoEvents();
			drawingTool.Selection.Clear();
			drawingTool.Selection.Add((IShapeND)line);
			drawingTool.Commands.DeleteSelection.Execute();
			Assert.Equal(new[] { keys[1], keys[2] }, shapes.Keys);
			Assert.Equal(new[] { keys[1], keys[2] }, Field<global::System.Collections.IDictionary>(view, "m_keyRowMap").Keys.Cast<Key>().OrderBy(key => key.Value));

			// The second rectangle's object deleted from the view: its row and its shape go; a rectangle drawn next is a row of its own.
			var drawn = drawingTool.ShapeSets[0];
			Assert.Same(shapes.Attributes["SHAPE"], drawn);
			view.Commands.SelectObject.Execute(keys[2]);
			view.Commands.DeleteSelectedObjects.Execute();
			global::System.Windows.Forms.Application.DoEvents();
			Assert.Equal(new[] { keys[1] }, Field<global::System.Collections.IDictionary>(view, "m_keyRowMap").Keys.Cast<Key>());
			Assert.Equal(new[] { rectangle }, drawn.Cast<object>());
			Draw(drawingTool, DrawingModeEnum.dmRectangle, new PointF(80, 60), new PointF(90, 70));
			Assert.Equal(2, drawn.Count);
			Assert.Equal(shapes.Keys, Field<global::System.Collections.IDictionary>(view, "m_keyRowMap").Keys.Cast<Key>().OrderBy(key => key.Value));
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}
	}
}
