using System.Linq;
using System.Windows.Forms;
using Aphelion4.Activities;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ImageCopiesTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;

		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
		}

		/// <summary>
		/// A 20 × 20 rectangle drawn in the editing activity's Draw mode beside a square, burnt in by
		/// pressing Fill, is a second object; Edit > Undo takes it away, Redo gives it back.
		/// </summary>
		[Fact]
		public void UndoOfADrawnRectangleTakesItFromTheObjectsAndRedoGivesItBack()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				var objects = ActivitiesTests.FillModeOn(path, 60, 50, new[] { 5, 5, 10, 0 });
				var editing = Aphelion4.Application.Activities.Find<Editing>();
				var drawing = ActivitiesTests.Field<Jaltevio.Drawing.DrawingTool>(editing, "m_drawingTool");
				var tool = ActivitiesTests.Field<BinaryImageEditingTool>(editing, "m_bieTool");
				tool.Commands.Draw.Execute();
				tool.Commands.ShapeType[Jaltevio.Geometry.TwoD.ShapeDrawingModeEnum.sdmRectangle].Execute();
				drawing.Commands.BeginDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute(new global::System.Drawing.PointF(30, 20), null);
				drawing.Commands.AddPoint.Execute(new global::System.Drawing.PointF(50, 40), null);
				drawing.Commands.EndDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute();
				tool.Commands.Fill.Execute();
				Assert.Equal(2, objects.Objects.Count);
				Aphelion4.Application.MainForm.UndoableActionStack.Undo.Execute();
				Assert.Equal(1, objects.Objects.Count);
				Aphelion4.Application.MainForm.UndoableActionStack.Redo.Execute();
				Assert.Equal(2, objects.Objects.Count);
				Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
			}
			finally
			{
				// Leaving the editing activity takes its undo stack from the main form's commands.
				Aphelion4.Application.CurrentActivity = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// A rectangle still pending in Draw mode goes into the mask it was drawn on when the tool is
		/// given another mask, which keeps its pixels.
		/// </summary>
		[Fact]
		public void APendingRectangleGoesIntoItsOwnMaskWhenAnotherIsAssigned()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				ActivitiesTests.FillModeOn(path, 60, 50, new[] { 5, 5, 10, 0 });
				var editing = Aphelion4.Application.Activities.Find<Editing>();
				var drawing = ActivitiesTests.Field<Jaltevio.Drawing.DrawingTool>(editing, "m_drawingTool");
				var tool = ActivitiesTests.Field<BinaryImageEditingTool>(editing, "m_bieTool");
				var mask = tool.BinaryImage;
				var other = (IImage)((global::System.ICloneable)mask).Clone();
				double[] before = new double[1], drawn = new double[1], kept = new double[1];
				Jaltevio.Images.Measurements.Functions.Volume(other, ref before);
				tool.Commands.Draw.Execute();
				tool.Commands.ShapeType[Jaltevio.Geometry.TwoD.ShapeDrawingModeEnum.sdmRectangle].Execute();
				drawing.Commands.BeginDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute(new global::System.Drawing.PointF(30, 20), null);
				drawing.Commands.AddPoint.Execute(new global::System.Drawing.PointF(50, 40), null);
				drawing.Commands.EndDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute();
				tool.BinaryImage = other;
				tool.BinaryImage = mask;
				Jaltevio.Images.Measurements.Functions.Volume(mask, ref drawn);
				Jaltevio.Images.Measurements.Functions.Volume(other, ref kept);
				Assert.True(drawn[0] > before[0]);
				Assert.Equal(before[0], kept[0]);
			}
			finally
			{
				Aphelion4.Application.CurrentActivity = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// Both squares selected and deleted in Select mode, Undo gives them back; Redo after switching
		/// to Draw mode deletes them again and leaves the mask empty.
		/// </summary>
		[Fact]
		public void RedoOfADeletedSelectionInDrawModeClearsTheMaskAgain()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				ActivitiesTests.FillModeOn(path, 60, 50, new[] { 5, 5, 10, 0 }, new[] { 30, 20, 10, 0 });
				var editing = Aphelion4.Application.Activities.Find<Editing>();
				var tool = ActivitiesTests.Field<BinaryImageEditingTool>(editing, "m_bieTool");
				double[] volume = new double[1];
				tool.Commands.Select.Execute();
				tool.Commands.InvertSelection.Execute();
				tool.Commands.DeleteSelection.Execute();
				Aphelion4.Application.MainForm.UndoableActionStack.Undo.Execute();
				tool.Commands.Draw.Execute();
				Aphelion4.Application.MainForm.UndoableActionStack.Redo.Execute();
				Jaltevio.Images.Measurements.Functions.Volume(tool.BinaryImage, ref volume);
				Assert.Equal(0.0, volume[0]);
				Assert.Equal(0, tool.BinaryImageAsShapeSet.Count);
				Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
			}
			finally
			{
				Aphelion4.Application.CurrentActivity = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// The editing activity's mask, hidden by turning the tool off, stays hidden when the opacity
		/// changes, and shows again when the tool is turned back on.
		/// </summary>
		[Fact]
		public void AMaskHiddenByTurningTheToolOffStaysHiddenWhenTheOpacityChanges()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			MainProgramTests.MainFormShown();
			var tool = ActivitiesTests.Field<BinaryImageEditingTool>(Aphelion4.Application.Activities.Find<Editing>(), "m_bieTool");
			double opacity = tool.Opacity;
			try
			{
				ActivitiesTests.FillModeOn(path, 60, 50, new[] { 5, 5, 10, 0 });
				var viewer = (IImageViewer)((IImageView)tool.Window).Viewables()[0];
				tool.Enabled = false;
				tool.Opacity = 0.5;
				Assert.Null(viewer.Mask);
				tool.Enabled = true;
				Assert.Same(tool.BinaryImage, viewer.Mask);
			}
			finally
			{
				tool.Enabled = true;
				tool.Opacity = opacity;
				Aphelion4.Application.CurrentActivity = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// Turning a tool off before it has a window, then giving it a window that is not a 2D image
		/// view: the mask leaves the window's data while the tool is off and comes back when it is on.
		/// </summary>
		[Fact]
		public void TurningTheToolOffWithoutAWindowOrWithAThreeDViewTakesTheMaskFromTheView()
		{
			var tool = new BinaryImageEditingTool();
			var mask = new Image(new Coordinates(4, 3, AxisEnum.X | AxisEnum.Y), new UniformFormat(new StorageOrder("XY")));
			tool.Enabled = false;
			tool.Enabled = true;
			using (var view = new Jaltevio.Images.ThreeD.ImageView())
			{
				tool.Window = view;
				tool.BinaryImage = mask;
				Assert.True(view.Data.Contains(mask));
				tool.Enabled = false;
				Assert.False(view.Data.Contains(mask));
				tool.Enabled = true;
				Assert.True(view.Data.Contains(mask));
				tool.Window = null;
			}
		}

		/// <summary>
		/// An image with a ROI of two rectangles: Copy ROI(s) To New Image(s) of the 2D image view's
		/// context menu adds an image of each rectangle's size holding the pixels under it; with the
		/// second rectangle selected in the ROI, only that one.
		/// </summary>
		[Fact]
		public void CopyROIsToNewImagesGivesAnImageOfEachROIRectangleOrOfTheSelectedOne()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			var form = MainProgramTests.MainFormShown();
			int images = Aphelion4.Application.Images.Count;
			try
			{
				Library.ExceptionHandler = ActivitiesTests.Errors;
				ActivitiesTests.Errors.Exceptions.Clear();
				using (var bitmap = new global::System.Drawing.Bitmap(80, 60))
				{
					for (int y = 0; y < 60; y++)
						for (int x = 0; x < 80; x++)
							bitmap.SetPixel(x, y, global::System.Drawing.Color.FromArgb(x * 3, y * 4, 100));
					bitmap.Save(path, global::System.Drawing.Imaging.ImageFormat.Png);
				}
				Aphelion4.Application.Project.OpenFile(path);
				var view = form.CurrentMultiImageViewItem;
				var image = (Image)Aphelion4.Helper.GetFirstImage(view.ImageViewWindow);
				image.ROI = new ShapeSet(new Jaltevio.Geometry.TwoD.RectangleF(10, 5, 30, 25));
				image.ROI.Add(new Jaltevio.Geometry.TwoD.RectangleF(40, 30, 70, 40));

				IImage[] copies = CopyROIs(form, view, null);
				Assert.Equal(new[] { "20x20", "30x10" }, copies.Select(copy => copy.Size.X + "x" + copy.Size.Y));
				Assert.Equal(At(image, 10, 5), At(copies[0], 0, 0));
				Assert.Equal(At(image, 29, 24), At(copies[0], 19, 19));
				Assert.Equal(At(image, 69, 39), At(copies[1], 29, 9));
				copies = CopyROIs(form, view, image.ROI[1]);
				Assert.Equal(new[] { "30x10" }, copies.Select(copy => copy.Size.X + "x" + copy.Size.Y));
				Assert.Equal(At(image, 40, 30), At(copies[0], 0, 0));
				Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
			}
			finally
			{
				Aphelion4.Application.DrawingTool.CurrentShapeSet = null;
				foreach (IImage image in Aphelion4.Application.Images.Skip(images).ToArray())
					Aphelion4.Application.Images.Remove(image);
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// The context menu of the view opened on its image, with selected the one shape selected in
		/// the image's ROI (none when null), and its Copy ROI(s) To New Image(s) clicked: the images
		/// added. The program's handler of the menu's opening is called as the menu calls it (the
		/// program hangs it on the menu when the UI library met the program first, which the tests'
		/// order of libraries does not make sure of).
		/// </summary>
		static IImage[] CopyROIs(Aphelion4.MainForm form, MultiImageView.Item view, IShapeND selected)
		{
			form.CurrentMultiImageViewItem = view;
			var drawing = Aphelion4.Application.DrawingTool;
			drawing.CurrentShapeSet = selected == null ? null : Aphelion4.Helper.GetFirstImage(view.ImageViewWindow).ROI();
			if (selected != null)
				drawing.Selection.Add(selected);
			int count = Aphelion4.Application.Images.Count;
			var menu = (ToolStripDropDown)form.TwoDImageViewContextMenu.MenuObject;
			typeof(Aphelion4.Application).GetMethod("OnTwoDImageViewContextMenuOpening", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static).Invoke(null, new object[] { menu, new global::System.ComponentModel.CancelEventArgs() });
			menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "Copy ROI(s) To New Image(s)").PerformClick();
			return Aphelion4.Application.Images.Skip(count).ToArray();
		}

		static string At(IImage image, long x, long y)
		{
			return string.Join(",", ((global::System.Array)image[new Coordinates(x, y)]).Cast<object>());
		}
	}
}
