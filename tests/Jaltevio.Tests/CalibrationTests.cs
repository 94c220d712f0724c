using System.Linq;
using System.Windows.Forms;
using Aphelion4.Activities;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.Windows;
using Xunit;

namespace Jaltevio.Tests
{
	public class CalibrationTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;

		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
		}

		/// <summary>
		/// A 200 × 120 grey image (40) with blobs of grey 200 (x, y, width, height), added to the
		/// project as the program adds a new image, which shows it.
		/// </summary>
		static Image GreyImageShown(params int[][] blobs)
		{
			// A modal dialog of another test that hides instead of closing leaves the main window and
			// its docked views' forms disabled under Mono; the user has them enabled.
			MainProgramTests.MainFormShown();
			foreach (Form form in global::System.Windows.Forms.Application.OpenForms)
				form.Enabled = true;
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			var image = new Image(new Coordinates(200, 120), new UniformFormat(new StorageOrder("XY")));
			for (int y = 0; y < 120; y++)
				for (int x = 0; x < 200; x++)
					image[new Coordinates(x, y)] = blobs.Any(b => x >= b[0] && x < b[0] + b[2] && y >= b[1] && y < b[1] + b[3]) ? 200 : 40;
			Aphelion4.Application.Project.Images.Add(image);
			global::System.Windows.Forms.Application.DoEvents();
			return image;
		}

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(o);
		}

		static T Control<T>(Control parent, string name) where T : Control
		{
			return parent.Controls.Find(name, true).OfType<T>().First();
		}

		/// <summary>
		/// At the threshold step of object extraction, the preview shows the thresholded part of the
		/// image with its objects; Otsu, run by the tool when "keep dark objects" changes, sets a
		/// threshold between the background (40) and the blob (200): 0 to it for dark objects, it to
		/// 200 for light ones.
		/// </summary>
		[Fact]
		public void ObjectExtractionsPreviewShowsItsResultAndOtsuThresholdsBetweenBackgroundAndObjects()
		{
			GreyImageShown(new[] { 95, 55, 10, 10 });
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			Control<Button>(extraction.FilteringSegmentationOptionsView, "nextButton").PerformClick();
			try
			{
				var preview = Field<Jaltevio.Images.ImageView>(Field<Aphelion4.Controls.FilteringSegmentationPreview>(extraction, "m_preview"), "m_imageView");
				tool.OtsuKeepDarkObjects = false;
				Assert.Equal(200f, tool.BandThresholdMax);
				Assert.InRange(tool.BandThresholdMin, 41f, 199f);
				Assert.Equal(2, preview.Data.Count);
				tool.OtsuKeepDarkObjects = true;
				Assert.Equal(0f, tool.BandThresholdMin);
				Assert.InRange(tool.BandThresholdMax, 41f, 199f);
				Assert.Empty(ActivitiesTests.Errors.Exceptions);
			}
			finally
			{
				Control<Button>(extraction.FilteringSegmentationOptionsView, "backButton").PerformClick();
			}
		}

		/// <summary>
		/// Image > Resolution > Show Calibration Bar puts a bar on the current image, which the
		/// image view's context menu then can incrust in a new image; a second click removes it.
		/// </summary>
		[Fact]
		public void ShowCalibrationBarPutsABarOnTheImageAndASecondClickRemovesIt()
		{
			var image = GreyImageShown();
			var window = Aphelion4.Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow;
			var show = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Settings.Calibration>().Commands.ShowCalibrationBar;
			var bar = new LIString("Property.Image.CalibrationBar");
			Assert.True(show.Enabled);
			show.Execute();
			var calibrationBar = ExtendedPropertiesHelper.Value[image, bar] as CalibrationBar;
			Assert.True(show.Checked);
			Assert.Contains(calibrationBar.ShapeSet, window.Data.Cast<object>());
			show.Execute();
			Assert.False(show.Checked);
			Assert.Null(ExtendedPropertiesHelper.Find(image, bar));
			Assert.DoesNotContain(calibrationBar.ShapeSet, window.Data.Cast<object>());
			Assert.Empty(ActivitiesTests.Errors.Exceptions);
		}

		/// <summary>
		/// Calibration > New resolution ("try 0.5um", X and Y), in µm, its ruler drawn over 40 pixels
		/// and given 20 µm, validated, then given to an image by Image > Resolution: the blobs of 16
		/// and 100 pixels measure 4 and 25 µm²; the activities change with no exception.
		/// </summary>
		[Fact]
		public void ANewResolutionCalibratedOnItsRulerMeasuresAnImagesObjectsInItsUnit()
		{
			var image = GreyImageShown(new[] { 10, 10, 4, 4 }, new[] { 95, 55, 10, 10 });
			var calibration = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Settings.Calibration>();
			// Logged in as administrator, whose activity it is; a logout would ask to save the
			// administrator settings, which the tests' process has no file of: the state is put back.
			bool logged = Aphelion4.Application.AdministrationTool.Logged;
			IResolution defaultResolution = Aphelion4.Application.Settings.Calibration.CurrentResolution;
			Aphelion4.Application.AdministrationTool.Logged = true;
			Aphelion4.Application.CurrentActivity = calibration;
			var view = Field<ResolutionView>(calibration, "m_resolutionView");
			var timer = new global::System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				var dialog = global::System.Windows.Forms.Application.OpenForms.OfType<ResolutionCreationDialog>().FirstOrDefault(f => f.Visible);
				if (dialog == null)
					return;
				timer.Stop();
				Control<TextBox>(dialog, "m_textBoxResolutionName").Text = "try 0.5um";
				Control<Button>(dialog, "m_buttonCreate").PerformClick();
			};
			timer.Start();
			view.Commands.New.Execute();
			timer.Dispose();
			IResolution resolution = view.CurrentResolution;
			try
			{
				Assert.True(Aphelion4.Application.MainForm.Enabled);
				Control<ComboBox>(view, "m_comboBoxUnit").SelectedItem = Jaltevio.Measurements.Globals.Units["µm"];
				var ruler = Field<Jaltevio.Geometry.TwoD.LineF>(view, "m_xRuler");
				ruler.X1 = 20;
				ruler.X2 = 60;
				var length = Control<TextBox>(view, "m_textBoxRulerSize");
				Assert.True(length.Enabled);
				length.Text = "20";
				typeof(Control).GetMethod("OnKeyPress", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).Invoke(length, new object[] { new KeyPressEventArgs('\r') });
				Assert.True(view.Commands.Validate.Enabled);
				view.Commands.Validate.Execute();
				calibration.Commands.OfType<Aphelion4.Activities.Settings.Calibration.Command>().Single(c => c.m_resolution == resolution && !c.m_isSetDefaultCommand).Execute();
				Assert.Same(resolution, image.Resolution);

				var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
				Aphelion4.Application.CurrentActivity = extraction;
				var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
				tool.BandThreshold = true;
				tool.BandThresholdMin = 128;
				tool.BandThresholdMax = 255;
				tool.Commands.Compute.Execute();
				var objects = Aphelion4.Application.Project.GetAutomaticObjectSet(Aphelion4.Application.ImageView(tool.Data));
				var measurements = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
				Aphelion4.Application.CurrentActivity = measurements;
				Field<MeasurementTool>(measurements, "m_automaticMeasurementTool").Commands.Compute.Execute();
				Assert.Equal(new object[] { 4.0, 25.0 }, objects.Keys.Select(k => objects[new LIString("Area"), k]));
				Aphelion4.Application.CurrentActivity = calibration;
				Aphelion4.Application.CurrentActivity = measurements;
				Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
			}
			finally
			{
				// Validated, so that the view, left, asks nothing, whatever failed.
				view.Commands.Validate.Execute();
				// The new resolution became the default one as the view showed it.
				Aphelion4.Application.Settings.Calibration.CurrentResolution = defaultResolution;
				Aphelion4.Application.Settings.Calibration.Resolutions.Remove(resolution);
				typeof(Aphelion4.Administration.AdministrationTool).GetField("m_logged", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static).SetValue(null, logged);
			}
		}
		/// <summary>
		/// DeepLearning makes its zoom's Fit to Window a toggle and executes it at start: it stays
		/// checked, so the image keeps fitted to the view as it is resized.
		/// </summary>
		[Fact]
		public void DeepLearningsFitToWindowToggleIsCheckedOnceExecuted()
		{
			using (var form = new global::DeepLearning.Form1())
				Assert.True(Field<ZoomingTool>(form, "m_zoomingTool").Commands.FitToWindow.Checked);
		}
	}
}
