using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.Charts;
using Jaltevio.System;
using Jaltevio.System.Functions;
using Jaltevio.Windows;
using Xunit;

namespace Jaltevio.Tests
{
	public partial class WindowsTests
	{
		[Fact]
		public void TrackBarRangeDragsTheOtherEndAndKeepsThePositionInside()
		{
			var trackBar = new DirectAccessTrackBar(new Size(300, 60));
			int scrolls = 0;
			trackBar.Scroll += (s, e) => scrolls++;

			Assert.Equal(10, trackBar.NumberTicks);
			trackBar.CurrentTickPosition = 7;
			Assert.Equal(1, scrolls);

			// A maximum below the minimum drags the minimum along; the position moves into the range.
			trackBar.Maximum = -2;
			Assert.Equal(-2, trackBar.Minimum);
			Assert.Equal(-2, trackBar.CurrentTickPosition);
			Assert.Equal(1, trackBar.NumberTicks);

			trackBar.Minimum = 4;
			Assert.Equal(4, trackBar.Maximum);
			Assert.Equal(4, trackBar.CurrentTickPosition);
			Assert.Equal(3, scrolls);
		}

		[Fact]
		public void TrackBarIgnoresPositionsOutsideTheRangeAndUnchangedOnes()
		{
			var trackBar = new DirectAccessTrackBar(new Size(300, 60));
			int scrolls = 0;
			trackBar.Scroll += (s, e) => scrolls++;

			trackBar.CurrentTickPosition = 12;
			trackBar.CurrentTickPosition = -1;
			trackBar.CurrentTickPosition = 0;
			Assert.Equal(0, trackBar.CurrentTickPosition);
			Assert.Equal(0, scrolls);
		}

		[Fact]
		public void ChartSettingsComeFromTheFirstStyleThatSetsThemMainDataDefaultDataThenDefaultMain()
		{
			var main = new ChartStyle(ChartTypeEnum.ctLine);
			var defaultMain = new ChartStyle(ChartTypeEnum.ctLine);
			var data = new ChartStyle(ChartTypeEnum.ctBar);
			var defaultData = new ChartStyle(ChartTypeEnum.ctBar);
			var helper = new ChartStyleHelper(main, defaultMain, data, defaultData);

			Assert.Null(helper.GetPropertyValue("ChartTitle"));
			defaultMain.ChartTitle = "default main";
			defaultData.ChartTitle = "default data";
			Assert.Equal("default data", helper.GetPropertyValue("ChartTitle"));
			data.ChartTitle = "data";
			Assert.Equal("data", helper.GetPropertyValue("ChartTitle"));
			main.ChartTitle = "main";
			Assert.Equal("main", helper.GetPropertyValue("ChartTitle"));

			// Indexed settings are looked up per series; a missing style level is skipped.
			defaultMain.SeriesTitle[2] = "series 2";
			Assert.Equal("series 2", helper.GetPropertyValue("SeriesTitle", 2));
			Assert.Null(helper.GetPropertyValue("SeriesTitle", 1));
			helper.Main = null;
			Assert.Equal("data", helper.GetPropertyValue("ChartTitle"));
		}

		[Fact]
		public void DisabledBitmapIsAWashedOutGreyCopyLeavingTransparentPixelsAndTheSource()
		{
			var source = new Bitmap(2, 1, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			source.SetPixel(0, 0, Color.FromArgb(255, 255, 0, 0));
			source.SetPixel(1, 0, Color.FromArgb(0, 10, 20, 30));

			Bitmap disabled = Jaltevio.Windows.Helper.Disable(source);

			// Grey 0.299 * 255 for pure red, squeezed into 140..255.
			Assert.Equal(Color.FromArgb(255, 174, 174, 174), disabled.GetPixel(0, 0));
			Assert.Equal(Color.FromArgb(0, 10, 20, 30), disabled.GetPixel(1, 0));
			Assert.Same(source, disabled.Tag);
			Assert.Equal(Color.FromArgb(255, 255, 0, 0), source.GetPixel(0, 0));
		}

		[Fact]
		public void TraceViewInAFormListsEveryTracedMessage()
		{
			using (var form = new Form())
			{
				var view = new Jaltevio.System.Diagnostic.TraceView { Dock = DockStyle.Fill };
				form.Controls.Add(view);
				form.Show();

				Library.TraceManager.Trace("first message", 1, "Tests");
				Library.TraceManager.Trace("second message", 2, "Tests");
				Application.DoEvents();

				var list = (ListBox)view.Controls[0];
				Assert.Equal(new object[] { "first message", "second message" }, new global::System.Collections.ArrayList(list.Items).ToArray());
			}
		}

		[Fact]
		public void ImageViewInAFormPaintsItsViewersInTheWindow()
		{
			using (var form = new Form { Size = new Size(300, 200) })
			{
				var view = new Jaltevio.Images.ImageView { Dock = DockStyle.Fill };
				var viewer = new RecordingViewable();
				view.Data.Add(viewer);
				form.Controls.Add(view);
				form.Show();
				view.Refresh();
				Application.DoEvents();

				Assert.Same(view, viewer.PaintedWindow);
				Assert.Equal(new[] { (IViewable)viewer }, view.Viewables());
			}
		}

		[Fact]
		public void ZoomingCommandsStepTheViewsFactorAboutItsCenter()
		{
			var view = new Jaltevio.Images.ImageView { ClientSize = new Size(200, 100) };
			view.SetDataBounds(new Jaltevio.Drawing.RectangleD(0, 0, 400, 200));
			var tool = new ZoomingTool { Window = view };

			tool.Commands.FitToWindow.Execute();
			Assert.Equal(0.5, view.ZoomFactor.Width, 6);

			// Smart factors step to the whole powers of the multiplier, about the same center.
			tool.Multiplier = 2.0;
			tool.Commands.IncreaseFactor.Execute();
			Assert.Equal(1.0, view.ZoomFactor.Width, 6);
			Assert.Equal(100.0, view.ZoomRectangle.Left, 6);
			Assert.Equal(50.0, view.ZoomRectangle.Top, 6);

			tool.Factor = 0.7;
			tool.Commands.DecreaseFactor.Execute();
			Assert.Equal(0.5, view.ZoomFactor.Width, 6);
		}

		[Fact]
		public void ZoomingRectangleShowsTheCornersGivenAndAnEmptyOneIsLeft()
		{
			var view = new Jaltevio.Images.ImageView { ClientSize = new Size(200, 100) };
			view.SetDataBounds(new Jaltevio.Drawing.RectangleD(0, 0, 400, 200));
			var tool = new ZoomingTool { Window = view };
			tool.FitToWindow();

			// A mouse event gives a window point: (100, 50) is the data point (200, 100) at factor 0.5.
			tool.Commands.SetTopLeft.Execute(new Jaltevio.Drawing.PointD(300, 150), null);
			tool.Commands.SetBottomRight.Execute(new global::System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0), view);
			tool.Commands.ApplyRectangle.Execute();
			Assert.Equal(2.0, view.ZoomFactor.Width, 6);
			Assert.Equal(200.0, view.ZoomRectangle.Left, 6);

			tool.Commands.SetTopLeft.Execute(new Jaltevio.Drawing.PointD(10, 10), null);
			tool.Commands.ApplyRectangle.Execute();
			Assert.Equal(2.0, view.ZoomFactor.Width, 6);
		}

		private class RecordingViewable : IViewable
		{
			public IWindow PaintedWindow;

			public Jaltevio.Drawing.RectangleD DataBounds
			{
				get { return new Jaltevio.Drawing.RectangleD(0, 0, 40, 30); }
			}

			public object Tag { get; set; }

			public object Data { get; set; }

			public Jaltevio.Images.IRangeEstimator RangeEstimator { get; set; }

			public event Jaltevio.Windows.InvalidateEventHandler Invalidated;

			public void Paint(IWindow window, Rectangle rectangle, ref IException exception)
			{
				PaintedWindow = window;
			}
		}

		/// <summary>
		/// The Intensity Range page, refreshed after the viewer was given an estimator, keeps that
		/// very estimator rather than clearing it or putting a new one of the checked kind.
		/// </summary>
		[Fact]
		public void IntensityRangePageKeepsTheEstimatorTheViewerWasGiven()
		{
			var viewable = new RecordingViewable();
			using (var view = new Jaltevio.Images.RangeEstimatorSelectionView(viewable))
			{
				var exact = new Jaltevio.Images.ExactRangeEstimator();
				viewable.RangeEstimator = exact;
				view.SuspendUpdate = true;
				view.SuspendUpdate = false;
				Assert.Same(exact, viewable.RangeEstimator);
			}
		}

		/// <summary>A padding given to its editor keeps its fill value.</summary>
		[Fact]
		public void APaddingGivenToItsEditorKeepsItsFillValue()
		{
			using (var editor = new Jaltevio.Images.PaddingArgumentEditor())
			{
				editor.Value = new Jaltevio.Images.Padding(Jaltevio.Images.PaddingTypeEnum.ptConstant, 7.0);
				Assert.Equal(7.0, ((Jaltevio.Images.Padding)editor.Value).PaddingValue);
			}
		}

		/// <summary>An interval given to its editor keeps its bounds.</summary>
		[Fact]
		public void AnIntervalGivenToItsEditorKeepsItsBounds()
		{
			using (var editor = new Jaltevio.Math.IntervalDArgumentEditor())
			{
				editor.Value = new Jaltevio.Math.IntervalD(0.25, 0.75);
				Assert.Equal(new[] { 0.25, 0.75 }, new[] { ((Jaltevio.Math.IIntervalD)editor.Value)[0].Minimum, ((Jaltevio.Math.IIntervalD)editor.Value)[0].Maximum });
			}
		}

		[Fact]
		public void FunctionsOfAGroupGetAnEditorByArgumentTypeAndThoseWithoutOneAreLeftOut()
		{
			Assert.False(FunctionView.Functions.ContainsKey("Tests.Windows.Open"));
			FunctionView.Method method = FunctionView.Functions["Tests.Windows.Smooth"][0];

			Assert.IsType<NumberArgumentEditor>(method.Editor(0));
			Assert.IsType<EnumArgumentEditor>(method.Editor(1));
			// A value missing from the list is kept, with nothing selected.
			method.Editor(1).Value = WindowsTestFunctions.Mode.Exact;
			method.Editor(1).Value = null;
			Assert.Null(method.Editor(1).Value);
			Assert.IsType<FlagsEnumArgumentEditor>(method.Editor(2));
			Assert.IsType<OutputArgumentEditor>(method.Editor(3));
			// Without a translation the label is made from the parameter's name.
			Assert.Equal(new[] { "Kernel Size", "Mode", "Parts", "Result" }, method.ParameterNames);
		}

		[Fact]
		public void TheHelpButtonOfAFunctionViewWithNothingSelectedAsksForNoHelp()
		{
			bool asked = false;
			HelpRequestedEventHandler handler = (sender, e) => asked = true;
			FunctionView.HelpRequested += handler;
			try
			{
				using (var view = new FunctionView())
				{
					view.HelpButton.PerformClick();
					Assert.False(asked);
				}
			}
			finally
			{
				FunctionView.HelpRequested -= handler;
			}
		}

		[Fact]
		public void AScalarControlWhoseRangeIsZeroTakesTheValueTypedInItsEditor()
		{
			var gain = new ScalarDeviceControl(new LIString("Gain", false), 0.0, DeviceControlFeaturesEnum.dcfReadWrite, DeviceControlStateEnum.dcsNone, new Jaltevio.Math.RangeD(0, 0), 1);
			gain.AllowedValues = new Jaltevio.System.Collections.Generic.Pair<object, LIString>[0];
			using (var editor = new ScalarExtendedPropertyEditor(gain))
			{
				editor.Controls.OfType<NumericUpDown>().Single().Value = 5;
				Assert.Equal(5.0, gain.Value);
			}
		}

		[Fact]
		public void AnEnumEditorSwitchedToAReadOnlyControlStaysDisabledWhenThatControlIsEnabled()
		{
			var writable = new DeviceControl(new LIString("Mode", false), WindowsTestFunctions.Mode.Fast, DeviceControlFeaturesEnum.dcfReadWrite);
			var readOnly = new DeviceControl(new LIString("Mode", false), WindowsTestFunctions.Mode.Exact, DeviceControlFeaturesEnum.dcfRead);
			using (var editor = new EnumExtendedPropertyEditor(writable))
			{
				editor.ExtendedProperty = readOnly;
				readOnly.Enabled = false;
				readOnly.Enabled = true;
				Assert.False(editor.Enabled);
			}
		}

		[Fact]
		public void AScalarEditorSwitchedToAReadOnlyControlStaysDisabledWhenThatControlIsEnabled()
		{
			var writable = new ScalarDeviceControl(new LIString("Gain", false), 0.0, DeviceControlFeaturesEnum.dcfReadWrite, DeviceControlStateEnum.dcsNone, new Jaltevio.Math.RangeD(0, 10), 1);
			var readOnly = new ScalarDeviceControl(new LIString("Gain", false), 0.0, DeviceControlFeaturesEnum.dcfRead, DeviceControlStateEnum.dcsNone, new Jaltevio.Math.RangeD(0, 10), 1);
			writable.AllowedValues = readOnly.AllowedValues = new Jaltevio.System.Collections.Generic.Pair<object, LIString>[0];
			using (var editor = new ScalarExtendedPropertyEditor(writable))
			{
				editor.ExtendedProperty = readOnly;
				readOnly.Enabled = false;
				readOnly.Enabled = true;
				Assert.False(editor.Enabled);
			}
		}

		[Fact]
		public void BrightnessOfADoubleImageShiftsTheWindowOverItsValues()
		{
			var format = new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XY"));
			format.NumericType = NumericTypeEnum.ntDouble;
			var image = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(2, 1), format);
			image[new Jaltevio.Geometry.Coordinates(1, 0)] = 1.0;
			var view = new Jaltevio.Images.ImageView();
			view.Data.Add(image);
			var tool = new BrightnessContrastTool { Window = view };
			tool.Brightness = 0.25;
			var range = ((Jaltevio.Images.ManualRangeEstimator)((Jaltevio.Images.IImageViewer)view.Viewables()[0]).RangeEstimator).Range;
			Assert.Equal(-0.25, range[0].Minimum, 9);
			Assert.Equal(0.75, range[0].Maximum, 9);
		}

		[Fact]
		public void BrightnessOnTheIntensityRangePageOfADoubleImageShiftsTheWindowOverItsValues()
		{
			var format = new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XY"));
			format.NumericType = NumericTypeEnum.ntDouble;
			var image = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(2, 1), format);
			image[new Jaltevio.Geometry.Coordinates(1, 0)] = 1.0;
			var view = new Jaltevio.Images.ImageView();
			view.Data.Add(image);
			var viewer = (Jaltevio.Images.IImageViewer)view.Viewables()[0];
			using (var page = new Jaltevio.Images.RangeEstimatorSelectionView(viewer))
			{
				page.Mode = Jaltevio.Images.RangeEstimatorSelectionView.ModeEnum.mManual;
				page.Brightness = 0.25;
				var range = ((Jaltevio.Images.ManualRangeEstimator)viewer.RangeEstimator).Range;
				Assert.Equal(-0.25, range[0].Minimum, 9);
				Assert.Equal(0.75, range[0].Maximum, 9);
			}
		}

		[Fact]
		public void ThumbnailGalleryScrollsToItsLastRowAndShowsNewItemsOfTheSameCount()
		{
			using (var form = new Form { Size = new Size(400, 400) })
			{
				// 290 pixels hold two columns of cells, but only one once the scroll bar takes its width.
				var view = new ThumbnailGalleryView { Size = new Size(290, 300), BackgroundTaskCount = 0 };
				var provider = new ImageCollectionThumbnailGalleryItemsProvider(GalleryImages()) { ComputeThumbnailDelegate = (image, size, interpolation) => null };
				view.ItemsProvider = provider;
				form.Controls.Add(view);
				form.Show();
				try
				{
					view.Refresh();
					view.ScrollBar.Value = view.ScrollBar.Maximum - view.ScrollBar.LargeChange + 1;
					view.Refresh();
					Assert.NotNull(provider.Items[5].Cell);

					provider.SetImages(GalleryImages());
					view.Refresh();
					Assert.Contains(view.Controls.OfType<ThumbnailGalleryView.ICell>(), cell => ((Control)cell).Visible);
				}
				finally
				{
					// Detached so its delayed-load timer finds no items once the form is gone.
					view.ItemsProvider = null;
				}
			}
		}

		static global::System.Collections.Generic.List<Jaltevio.Images.IImage> GalleryImages() =>
			Enumerable.Range(0, 6).Select(i => (Jaltevio.Images.IImage)new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(8, 8), new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XY")))).ToList();

	}

	[Group("Tests.Windows")]
	public static class WindowsTestFunctions
	{
		public enum Mode { Fast, Exact }

		[global::System.Flags]
		public enum Parts { None = 0, Left = 1, Right = 2 }

		public static void Smooth(int kernelSize, Mode mode, Parts parts, out double result)
		{
			result = kernelSize;
		}

		public static void Open(global::System.Uri address)
		{
		}
	}
}
