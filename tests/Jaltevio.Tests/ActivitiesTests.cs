using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Aphelion4;
using Aphelion4.Activities;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ActivitiesTests : global::System.IDisposable
	{
		/// <summary>Keeps what the program would show in its message box.</summary>
		internal class Recorder : IExceptionHandler
		{
			public readonly List<global::System.Exception> Exceptions = new List<global::System.Exception>();
			public bool HandleException(global::System.Exception exception) { Exceptions.Add(exception); return true; }
			public global::System.Exception GetException(global::System.Exception exception) { return exception; }
			public string GetExceptionMessage(global::System.Exception exception) { return exception.Message; }
		}

		internal static readonly Recorder Errors = new Recorder();
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;

		/// <summary>The program's handler (Program.Main sets it) while a test runs; the library's after.</summary>
		public ActivitiesTests() { Library.ExceptionHandler = Errors; }
		/// <summary>
		/// The main window stays for the next test, hidden: the tests after this one plug their devices in
		/// as if the program were not started.
		/// </summary>
		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
		}

		/// <summary>
		/// Each activity of the program's list is opened as its button in the activity toolbox
		/// opens it, and becomes the current, active one: those of a user first, then, logged in as
		/// administrator (no password set), those of the administrator.
		/// </summary>
		[Fact]
		public void EveryActivityOpensFromItsToolboxButtonInTheShownMainForm()
		{
			MainForm form = MainProgramTests.MainFormShown();
			Library.ExceptionHandler = Errors;
			var toolbox = (ActivityToolboxView)typeof(MainForm).GetField("m_activityToolboxView", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(form);
			var buttons = toolbox.Controls.Find("m_flowLayoutPanel", true).Single().Controls.OfType<RadioButton>().ToArray();
			var opened = new List<Activity>();
			var failed = new List<string>();
			foreach (bool administrator in new[] { false, true })
			{
				Aphelion4.Application.AdministrationTool.Logged = administrator;
				foreach (Activity activity in Aphelion4.Application.Activities)
				{
					if (!activity.IsAllowed(administrator) || opened.Contains(activity))
						continue;
					Errors.Exceptions.Clear();
					buttons.Single(b => b.Tag == activity).PerformClick();
					global::System.Windows.Forms.Application.DoEvents();
					opened.Add(activity);
					if (Aphelion4.Application.CurrentActivity != activity || !activity.Active || Errors.Exceptions.Count > 0)
						failed.Add(activity.Name.DefaultLocalizedString + ": " + string.Join(" | ", Errors.Exceptions.Select(e => e.ToString())));
				}
			}
			Assert.Empty(failed);
			Assert.Equal(Aphelion4.Application.Activities.Count, opened.Count);
		}

		/// <summary>
		/// An image opened into the program's project (Pads.tif of the repository's images) is
		/// taken by the activities that extract, edit and measure its objects, and by the developer
		/// one, each opening on it with no exception reaching the program's handler.
		/// </summary>
		[Fact]
		public void TheObjectActivitiesOpenOnAnImageOpenedInTheProject()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = Errors;
			Aphelion4.Application.Project.OpenFile(global::System.IO.Path.Combine(PadsTests.ShippedImages, "Pads.tif"));
			global::System.Windows.Forms.Application.DoEvents();
			Assert.NotEmpty(Aphelion4.Application.Project.Images);
			var failed = new List<string>();
			foreach (Activity activity in new Activity[] { Aphelion4.Application.Activities.Find<ObjectExtraction>(), Aphelion4.Application.Activities.Find<Editing>(), Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>(), Aphelion4.Application.Activities.Find<Developer>() })
			{
				Errors.Exceptions.Clear();
				Aphelion4.Application.CurrentActivity = activity;
				global::System.Windows.Forms.Application.DoEvents();
				if (Aphelion4.Application.CurrentActivity != activity || Errors.Exceptions.Count > 0)
					failed.Add(activity.Name.DefaultLocalizedString + ": " + string.Join(" | ", Errors.Exceptions.Select(e => e.ToString())));
			}
			Assert.True(failed.Count == 0, string.Join("\n", failed));
		}

		/// <summary>
		/// Developer > Image Properties on the image selected in the gallery opens the properties dialog
		/// with the pages its attributes name in Jaltevio.UI.1, which is cancelled.
		/// </summary>
		[Fact]
		public void TheDevelopersImagePropertiesOpenWithTheImagesPages()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = Errors;
			var developer = Aphelion4.Application.Activities.Find<Developer>();
			Aphelion4.Application.CurrentActivity = developer;
			Aphelion4.Application.Project.OpenFile(global::System.IO.Path.Combine(PadsTests.ShippedImages, "Pads.tif"));
			global::System.Windows.Forms.Application.DoEvents();
			var gallery = Aphelion4.Application.MainForm.ImageGallery;
			var image = Aphelion4.Application.Project.Images[Aphelion4.Application.Project.Images.Count - 1];
			// A right click on the image's cell, which selects its image, before its context menu.
			global::System.Func<Control, IEnumerable<Control>> all = null;
			all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
			var cell = all(gallery).OfType<Jaltevio.Gallery.Cell>().First(c => c.Item == image);
			typeof(Control).GetMethod("OnMouseDown", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).Invoke(cell, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
			var dialog = (Form)typeof(Developer).GetField("m_propertiesDialog", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(developer);
			string[] pages = null;
			dialog.Shown += (s, e) => { pages = dialog.Controls.Find("m_tabControl", true).OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Controls[0].GetType().FullName).ToArray(); dialog.DialogResult = DialogResult.Cancel; };
			developer.Commands.ShowImageProperties.Execute();
			Assert.Equal(new[] { "Jaltevio.Images.ImageGeneralPropertiesView" }, pages);
			Assert.Empty(Errors.Exceptions);
		}

		/// <summary>
		/// The kriging library that the settings list is loaded by the program; the kriging activity is
		/// there as far as its licence check (_Dummy(40), which refuses here) lets it.
		/// </summary>
		[Fact]
		public void TheKrigingActivityFollowsItsLicenceCheckOnceTheProgramLoadsItsLibrary()
		{
			MainProgramTests.MainFormShown();
			Assert.Contains(global::System.AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "Jaltevio.Kriging");
			bool licensed = (int)typeof(Aphelion4.Application).GetMethod("_Dummy", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static).Invoke(null, new object[] { 40 }) != 0;
			Assert.Equal(licensed, Aphelion4.Application.m_krigingAvailable);
			Assert.Equal(licensed, Aphelion4.Application.Activities.Find<Kriging>() != null);
		}

		/// <summary>
		/// In the acquisition activity, with the emulated optical microscope (made while the program
		/// initializes, as Program.CreateMicroscopes makes it) as the device, a snap adds its image to the
		/// project with no exception reaching the program's handler. Its driver, which the program loaded
		/// from its settings, is not loaded again: the microscope adds no device but itself.
		/// </summary>
		[Fact]
		public void ASnapWithTheEmulatedMicroscopeAddsAnImageToTheProject()
		{
			MainProgramTests.MainFormShown();
			MainProgramTests.Leave();
			int devices = Jaltevio.System.Globals.Devices.Count;
			IDevice microscope = MultiFieldCaptureTests.CreateMicroscope();
			Assert.Equal(devices + 1, Jaltevio.System.Globals.Devices.Count);
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = Errors;
			Errors.Exceptions.Clear();
			Aphelion4.Application.CurrentActivity = Aphelion4.Application.Activities.Find<Acquisition>();
			Aphelion4.Application.Settings.Acquisition.CurrentDevice = microscope;
			int images = Aphelion4.Application.Project.Images.Count;
			Aphelion4.Application.CaptureTool.Commands.Snap.Execute();
			global::System.Windows.Forms.Application.DoEvents();
			Jaltevio.System.Globals.Devices.Remove(microscope);
			Assert.Equal(images + 1, Aphelion4.Application.Project.Images.Count);
			Assert.Empty(Errors.Exceptions.Select(e => e.ToString()));
		}

		/// <summary>
		/// An image of three coloured blobs (red 90, green 200, blue 40; 4 × 4, 6 × 2 and 3 × 5 pixels
		/// in the order of their first rows) on black, opened into the project as File > Open does, and
		/// the object extraction activity made current: its tool for the image, band thresholding on.
		/// </summary>
		static Aphelion4.Tools.FilteringSegmentationTool ExtractionOnBlobs(string path)
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = Errors;
			Errors.Exceptions.Clear();
			using (var bitmap = new global::System.Drawing.Bitmap(40, 20))
			using (var graphics = global::System.Drawing.Graphics.FromImage(bitmap))
			using (var brush = new global::System.Drawing.SolidBrush(global::System.Drawing.Color.FromArgb(90, 200, 40)))
			{
				graphics.Clear(global::System.Drawing.Color.Black);
				graphics.FillRectangle(brush, 2, 2, 4, 4);
				graphics.FillRectangle(brush, 10, 10, 3, 5);
				graphics.FillRectangle(brush, 30, 4, 6, 2);
				bitmap.Save(path, global::System.Drawing.Imaging.ImageFormat.Png);
			}
			Aphelion4.Application.Project.OpenFile(path);
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			return tool;
		}

		internal static T Field<T>(object activity, string name)
		{
			return (T)activity.GetType().GetField(name, global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(activity);
		}

		/// <summary>
		/// Object extraction of the blobs' image (green band kept from 128 to 255) makes an object of
		/// each blob; the measurements activity gives each its pixel count, area and mean intensity;
		/// the report activity can then generate its report; a rectangle drawn in the editing activity's
		/// Draw mode becomes a fourth object.
		/// </summary>
		[Fact]
		public void TheBlobsOfAnOpenedImageAreExtractedMeasuredReportedAndEdited()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				var tool = ExtractionOnBlobs(path);
				tool.BandThresholdMin = 128;
				tool.BandThresholdMax = 255;
				tool.Commands.Compute.Execute();
				var objects = Aphelion4.Application.Project.GetAutomaticObjectSet(Aphelion4.Application.ImageView(tool.Data));
				Assert.Equal(3, objects.Objects.Count);

				var measurements = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				Aphelion4.Application.CurrentActivity = measurements;
				global::System.Windows.Forms.Application.DoEvents();
				Field<Jaltevio.Measurements.MeasurementTool>(measurements, "m_automaticMeasurementTool").Commands.Compute.Execute();
				Assert.Equal(new object[] { 16.0, 12.0, 15.0 }, objects.Keys.Select(k => objects[new LIString("PixelCount"), k]));
				Assert.Equal(new object[] { 16.0, 12.0, 15.0 }, objects.Keys.Select(k => objects[new LIString("Area"), k]));
				Assert.Equal(110.0, (double)objects[new LIString("Mean"), objects.Keys[0]], 6);

				var report = Aphelion4.Application.Activities.Find<Report>();
				Aphelion4.Application.CurrentActivity = report;
				global::System.Windows.Forms.Application.DoEvents();
				Assert.True(Field<Aphelion4.Tools.ReportTool>(report, "m_reportTool").Commands.GenerateReport.Enabled);

				var editing = Aphelion4.Application.Activities.Find<Editing>();
				Aphelion4.Application.CurrentActivity = editing;
				global::System.Windows.Forms.Application.DoEvents();
				var drawing = Field<Jaltevio.Drawing.DrawingTool>(editing, "m_drawingTool");
				var editingTool = Field<Jaltevio.Images.BinaryImageEditingTool>(editing, "m_bieTool");
				editingTool.Commands.Draw.Execute();
				editingTool.Commands.ShapeType[Jaltevio.Geometry.TwoD.ShapeDrawingModeEnum.sdmRectangle].Execute();
				drawing.Commands.BeginDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute(new global::System.Drawing.PointF(20, 14), null);
				drawing.Commands.AddPoint.Execute(new global::System.Drawing.PointF(26, 18), null);
				drawing.Commands.EndDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute();
				Aphelion4.Application.CurrentActivity = measurements;
				global::System.Windows.Forms.Application.DoEvents();
				Assert.Equal(4, objects.Objects.Count);
				Assert.True(Errors.Exceptions.Count == 0, string.Join("\n", Errors.Exceptions));
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// After object extraction of the shipped clocks (faces kept from grey 128 to 255, the hands of
		/// each a hole of 101 pixels), a click on the first clock's hands in the editing activity's Fill
		/// mode sets the hole's pixels in the mask: that object then measures 1688 + 101 pixels.
		/// </summary>
		[Fact]
		public void AClickInAHoleOfAnExtractedObjectFillsItInFillMode()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = Errors;
			Errors.Exceptions.Clear();
			Aphelion4.Application.Project.OpenFile(global::System.IO.Path.Combine(PadsTests.ShippedImages, "Clocks.tif"));
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			tool.BandThresholdMin = 128;
			tool.BandThresholdMax = 255;
			tool.Commands.Compute.Execute();
			var objects = Aphelion4.Application.Project.GetAutomaticObjectSet(Aphelion4.Application.ImageView(tool.Data));

			var editing = Aphelion4.Application.Activities.Find<Editing>();
			Aphelion4.Application.CurrentActivity = editing;
			global::System.Windows.Forms.Application.DoEvents();
			var drawing = Field<Jaltevio.Drawing.DrawingTool>(editing, "m_drawingTool");
			Field<Jaltevio.Images.BinaryImageEditingTool>(editing, "m_bieTool").Commands.Fill.Execute();
			drawing.Commands.BeginDrawing[Jaltevio.Drawing.DrawingModeEnum.dmPoint].Execute(new global::System.Drawing.PointF(36.5f, 50.5f), null);
			drawing.Commands.EndDrawing[Jaltevio.Drawing.DrawingModeEnum.dmPoint].Execute();

			var measurements = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
			Aphelion4.Application.CurrentActivity = measurements;
			global::System.Windows.Forms.Application.DoEvents();
			Field<Jaltevio.Measurements.MeasurementTool>(measurements, "m_automaticMeasurementTool").Commands.Compute.Execute();
			Assert.Equal(new object[] { 1789.0, 1688.0 }, objects.Keys.Select(k => objects[new LIString("PixelCount"), k]));
			Assert.True(Errors.Exceptions.Count == 0, string.Join("\n", Errors.Exceptions));
		}

		/// <summary>
		/// Fill mode on one image, then on a second one of another size: a click in the 10 × 10 hole
		/// of the second image's 20 × 20 ring adds that hole's pixels to the ring (300 + 100).
		/// </summary>
		[Fact]
		public void AClickInAHoleOfTheSecondImageEditedFillsThatHole()
		{
			string first = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			string second = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				FillModeOn(first, 40, 30, new[] { 5, 5, 16, 8 });
				var objects = FillModeOn(second, 70, 50, new[] { 30, 20, 20, 10 });
				ClickInFillMode(40.5f, 30.5f);
				var measurements = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				Aphelion4.Application.CurrentActivity = measurements;
				global::System.Windows.Forms.Application.DoEvents();
				Field<Jaltevio.Measurements.MeasurementTool>(measurements, "m_automaticMeasurementTool").Commands.Compute.Execute();
				Assert.Equal(new object[] { 400.0 }, objects.Keys.Select(k => objects[new LIString("PixelCount"), k]));
				Assert.True(Errors.Exceptions.Count == 0, string.Join("\n", Errors.Exceptions));
			}
			finally
			{
				global::System.IO.File.Delete(first);
				global::System.IO.File.Delete(second);
			}
		}

		/// <summary>
		/// A hole merged out of a 10 × 10 square in Fill mode: a click in it fills it again, also
		/// once a merge that opened it to the outside is undone.
		/// </summary>
		[Fact]
		public void AClickInAHoleMergedOutOfTheMaskInFillModeFillsThatHole()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				FillModeOn(path, 30, 30, new[] { 5, 5, 10, 0 });
				var tool = Field<Jaltevio.Images.BinaryImageEditingTool>(Aphelion4.Application.Activities.Find<Editing>(), "m_bieTool");
				var hole = (Jaltevio.Images.Image)((global::System.ICloneable)tool.BinaryImage).Clone();
				Jaltevio.Images.Utility.Functions.Fill(hole, 0);
				hole.ROI = new Jaltevio.Geometry.ShapeSet(new Jaltevio.Geometry.TwoD.RectangleF(8, 8, 12, 12));
				Jaltevio.Images.Utility.Functions.Fill(hole, 1);
				hole.ROI = null;
				tool.Merge(hole, true);
				ClickInFillMode(9.5f, 9.5f);
				double[] volume = new double[1];
				Jaltevio.Images.Measurements.Functions.Volume(tool.BinaryImage, ref volume);
				Assert.Equal(100.0, volume[0]);
				// A channel from the hole out of the square, merged out and undone: a click in the hole
				// fills the hole alone.
				Aphelion4.Application.MainForm.UndoableActionStack.Undo.Execute();
				hole.ROI = new Jaltevio.Geometry.ShapeSet(new Jaltevio.Geometry.TwoD.RectangleF(8, 9, 20, 11));
				Jaltevio.Images.Utility.Functions.Fill(hole, 1);
				hole.ROI = null;
				tool.Merge(hole, true);
				Aphelion4.Application.MainForm.UndoableActionStack.Undo.Execute();
				ClickInFillMode(9.5f, 9.5f);
				Jaltevio.Images.Measurements.Functions.Volume(tool.BinaryImage, ref volume);
				Assert.Equal(100.0, volume[0]);
				Assert.True(Errors.Exceptions.Count == 0, string.Join("\n", Errors.Exceptions));
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// A Fill click on the outer background of a ring and a square joins them into one object;
		/// Edit > Undo gives the two objects back, Redo fills again.
		/// </summary>
		[Fact]
		public void UndoOfAFillGivesTheObjectsBackAndRedoFillsAgain()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				var objects = FillModeOn(path, 50, 40, new[] { 5, 5, 20, 10 }, new[] { 30, 10, 10, 0 });
				Assert.Equal(2, objects.Objects.Count);
				ClickInFillMode(1.5f, 1.5f);
				Assert.Equal(1, objects.Objects.Count);
				Aphelion4.Application.MainForm.UndoableActionStack.Undo.Execute();
				Assert.Equal(2, objects.Objects.Count);
				Aphelion4.Application.MainForm.UndoableActionStack.Redo.Execute();
				Assert.Equal(1, objects.Objects.Count);
				Assert.True(Errors.Exceptions.Count == 0, string.Join("\n", Errors.Exceptions));
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// An image of white squares on black (x, y, side, and the side of a black hole in its middle),
		/// opened into the project, its objects extracted (128 to 255) and the editing activity made
		/// current in Fill mode; gives the image's objects.
		/// </summary>
		internal static Jaltevio.ObjectSets.IObjectSet FillModeOn(string path, int width, int height, params int[][] squares)
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = Errors;
			Errors.Exceptions.Clear();
			using (var bitmap = new global::System.Drawing.Bitmap(width, height))
			using (var graphics = global::System.Drawing.Graphics.FromImage(bitmap))
			{
				graphics.Clear(global::System.Drawing.Color.Black);
				foreach (int[] square in squares)
				{
					graphics.FillRectangle(global::System.Drawing.Brushes.White, square[0], square[1], square[2], square[2]);
					int margin = (square[2] - square[3]) / 2;
					graphics.FillRectangle(global::System.Drawing.Brushes.Black, square[0] + margin, square[1] + margin, square[3], square[3]);
				}
				bitmap.Save(path, global::System.Drawing.Imaging.ImageFormat.Png);
			}
			Aphelion4.Application.Project.OpenFile(path);
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			tool.BandThresholdMin = 128;
			tool.BandThresholdMax = 255;
			tool.Commands.Compute.Execute();
			var editing = Aphelion4.Application.Activities.Find<Editing>();
			Aphelion4.Application.CurrentActivity = editing;
			global::System.Windows.Forms.Application.DoEvents();
			Field<Jaltevio.Images.BinaryImageEditingTool>(editing, "m_bieTool").Commands.Fill.Execute();
			return Aphelion4.Application.Project.GetAutomaticObjectSet(Aphelion4.Application.ImageView(tool.Data));
		}

		/// <summary>A click at (x, y) as the editing activity's drawing tool hands it on in Fill mode.</summary>
		static void ClickInFillMode(float x, float y)
		{
			var drawing = Field<Jaltevio.Drawing.DrawingTool>(Aphelion4.Application.Activities.Find<Editing>(), "m_drawingTool");
			drawing.Commands.BeginDrawing[Jaltevio.Drawing.DrawingModeEnum.dmPoint].Execute(new global::System.Drawing.PointF(x, y), null);
			drawing.Commands.EndDrawing[Jaltevio.Drawing.DrawingModeEnum.dmPoint].Execute();
		}

		/// <summary>
		/// Object extraction with its objects filtered by area (13 to 20) keeps the blobs of 16 and 15
		/// pixels, without the measured attribute; the measurements activity's Compute is enabled for
		/// them and measures their pixel counts.
		/// </summary>
		[Fact]
		public void ExtractedObjectsAreFilteredByAreaAndMeasured()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				var tool = ExtractionOnBlobs(path);
				tool.BandThresholdMin = 128;
				tool.BandThresholdMax = 255;
				tool.FilterObjects = true;
				tool.FilterMeasureMin = 13;
				tool.FilterMeasureMax = 20;
				tool.Commands.Compute.Execute();
				var objects = Aphelion4.Application.Project.GetAutomaticObjectSet(Aphelion4.Application.ImageView(tool.Data));
				Assert.Equal(2, objects.Objects.Count);
				Assert.Equal(new[] { "BITMAP" }, objects.Attributes.Keys.Select(name => name.Value));
				var measurements = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				Aphelion4.Application.CurrentActivity = measurements;
				global::System.Windows.Forms.Application.DoEvents();
				var compute = Field<Jaltevio.Measurements.MeasurementTool>(measurements, "m_automaticMeasurementTool").Commands.Compute;
				Assert.True(compute.Enabled);
				compute.Execute();
				Assert.Equal(new object[] { 16.0, 15.0 }, objects.Keys.Select(k => objects[new LIString("PixelCount"), k]));
				Assert.True(Errors.Exceptions.Count == 0, string.Join("\n", Errors.Exceptions));
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}

		/// <summary>
		/// A threshold that keeps no pixel of the blobs' image (green from 250) gives no object.
		/// </summary>
		[Fact]
		public void AThresholdKeepingNoPixelGivesNoObject()
		{
			string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");
			try
			{
				var tool = ExtractionOnBlobs(path);
				tool.BandThresholdMin = 250;
				tool.BandThresholdMax = 255;
				tool.Commands.Compute.Execute();
				Assert.Equal(0, Aphelion4.Application.Project.GetAutomaticObjectSet(Aphelion4.Application.ImageView(tool.Data)).Objects.Count);
				Assert.True(Errors.Exceptions.Count == 0, string.Join("\n", Errors.Exceptions));
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}
	}
}
