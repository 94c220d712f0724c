using System;
using System.IO;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Images.IO;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class MeasurementToolTests
	{
		/// <summary>
		/// A measurer of rectangles giving each object of the measured attribute its width.
		/// </summary>
		private class WidthMeasurer : IMeasurer
		{
			public Type DataType { get { return typeof(IRectangleF); } }
			public IMeasurementCollection Measurements { get { return null; } }
			public int Calls;

			public void Measure(object data, IMeasurementsDictionary measurements)
			{
				Calls++;
				IAttribute shapes = (IAttribute)data;
				IAttribute width = shapes.ObjectSet.Attributes.Add(typeof(double), "Width");
				foreach (Key key in shapes.ObjectSet.Objects.Keys)
					width.ObjectSet[width.Name, key] = (double)(((RectangleF)shapes[key]).Right - ((RectangleF)shapes[key]).Left);
			}
		}

		private class Measurement : IMeasurement
		{
			public Measurement(IMeasurer measurer) { Measurer = measurer; }
			public LIString Name { get { return new LIString("Width"); } }
			public object Value { get; set; }
			public Type ValueType { get { return typeof(double); } }
			public IException Exception { get; set; }
			public IMeasurer Measurer { get; private set; }
		}

		private class Window : Jaltevio.Windows.IWindow
		{
			public Jaltevio.System.Collections.ICollection Data { get; set; }
			public global::System.Drawing.Size Size { get { return new global::System.Drawing.Size(4, 3); } }
		}

		static ISpatialAttribute Rectangles(params RectangleF[] rectangles)
		{
			ObjectSet objectSet = new ObjectSet();
			ISpatialAttribute shapes = objectSet.Attributes.Add(typeof(IRectangleF), "SHAPE") as ISpatialAttribute;
			foreach (RectangleF rectangle in rectangles)
				shapes.SetValue(objectSet.Objects.Add(), rectangle);
			return shapes;
		}

		[Fact]
		public void ComputeMeasuresTheShapesWithTheMeasurersOfTheirTypeBetweenMeasuringAndMeasured()
		{
			ISpatialAttribute shapes = Rectangles(new RectangleF(0, 0, 4, 2, AxisEnum.XY), new RectangleF(1, 1, 3, 3, AxisEnum.XY));
			WidthMeasurer widths = new WidthMeasurer();
			IMeasurer bitmaps = new BitmapMeasurer();
			Jaltevio.Measurements.Globals.Measurers.Add(widths);
			Jaltevio.Measurements.Globals.Measurers.Add(bitmaps);
			try
			{
				MeasurementTool tool = new MeasurementTool("Object Measurements", "Object Global Measurements");
				tool.Data = shapes;
				tool.Measurements = new MeasurementsDictionary();
				tool.Measurements.Add(typeof(IRectangleF), new Measurement(widths));
				string events = "";
				MeasureEventHandler measuring = (sender, e) => events += e.Measurements == tool.Measurements ? "measuring " : "global ";
				MeasureEventHandler measured = (sender, e) => events += "measured";
				tool.Measuring += measuring;
				tool.Measured += measured;

				tool.Commands.Compute.Execute();

				Assert.Equal("measuring measured", events);
				Assert.Equal(1, widths.Calls);
				IObjectSet objectSet = shapes.ObjectSet;
				Assert.Equal(new object[] { 4.0, 2.0 }, new[] { objectSet[new LIString("Width"), objectSet.Keys[0]], objectSet[new LIString("Width"), objectSet.Keys[1]] });
				GC.KeepAlive(measuring);
				GC.KeepAlive(measured);
			}
			finally
			{
				Jaltevio.Measurements.Globals.Measurers.Remove(widths);
				Jaltevio.Measurements.Globals.Measurers.Remove(bitmaps);
			}
		}

		/// <summary>
		/// A measurer of bitmap shapes, which must not be asked to measure rectangles.
		/// </summary>
		private class BitmapMeasurer : IMeasurer
		{
			public Type DataType { get { return typeof(IBitmapShape); } }
			public IMeasurementCollection Measurements { get { return null; } }
			public void Measure(object data, IMeasurementsDictionary measurements) { throw new InvalidOperationException(); }
		}

		[Fact]
		public void ComputeWaitsForShapesAndMeasurementsAndTheGlobalComputationForAnAttribute()
		{
			MeasurementTool tool = new MeasurementTool("Object Measurements", "Object Global Measurements");
			// The activities give the tool the dictionary of their settings, which it follows.
			tool.Measurements = new MeasurementsDictionary();
			tool.Data = Rectangles(new RectangleF(0, 0, 4, 2, AxisEnum.XY));
			Assert.False(tool.Commands.Compute.Enabled);
			Assert.True(tool.Commands.ComputeGlobal.Enabled);

			tool.Measurements.Add(typeof(IRectangleF), new Measurement(null));
			Assert.True(tool.Commands.Compute.Enabled);

			tool.Data = Rectangles();
			Assert.False(tool.Commands.Compute.Enabled);

			tool.Data = null;
			Assert.False(tool.Commands.ComputeGlobal.Enabled);
		}

		[Fact]
		public void TheGlobalComputationNeedsTheImageTheMeasurersAreGiven()
		{
			WidthMeasurer widths = new WidthMeasurer();
			Jaltevio.Measurements.Globals.Measurers.Insert(0, widths);
			try
			{
				MeasurementTool tool = new MeasurementTool("Object Measurements", "Object Global Measurements");
				tool.Data = Rectangles(new RectangleF(0, 0, 4, 2, AxisEnum.XY));
				bool measuring = false;
				object result = "none";
				MeasureEventHandler onMeasuring = (sender, e) => measuring = true;
				Jaltevio.Commands.ExecutionEventHandler onExecuted = (sender, e) => result = e.Result;
				tool.Measuring += onMeasuring;
				tool.Commands.ComputeGlobal.Executed += onExecuted;

				// The measurements activity gives the measurers the image (Property.Measurer.Image);
				// without it nothing is measured and no result is given.
				tool.Commands.ComputeGlobal.Execute();

				Assert.False(measuring);
				Assert.Null(result);
				GC.KeepAlive(onMeasuring);
				GC.KeepAlive(onExecuted);
			}
			finally
			{
				Jaltevio.Measurements.Globals.Measurers.Remove(widths);
			}
		}

		[Fact]
		public void TheWholeImageIsExportedToAFileThatReadsBack()
		{
			Jaltevio.Images.Image image = new Jaltevio.Images.Image(new Coordinates(4, 3));
			for (int y = 0; y < 3; y++)
				for (int x = 0; x < 4; x++)
					image[new Coordinates(x, y)] = (byte)(20 * x + 60 * y);
			Window window = new Window { Data = new Jaltevio.System.Collections.Collection() };
			window.Data.Add(image);
			ImageExportTool tool = new ImageExportTool();
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".tif");
			try
			{
				tool.CurrentWindow = window;
				tool.Commands.ExportWholeImage.Execute(path);

				Jaltevio.Images.Image read = new Jaltevio.Images.Image(path);
				Assert.Equal(4L, read.Size.X);
				Assert.Equal(3L, read.Size.Y);
				Assert.Equal((byte)0, read[new Coordinates(0, 0)]);
				Assert.Equal((byte)120, read[new Coordinates(3, 1)]);
				Assert.Equal((byte)140, read[new Coordinates(1, 2)]);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void ExportNeedsAWindowHoldingAnImage()
		{
			ImageExportTool tool = new ImageExportTool();
			Assert.False(tool.Commands.ExportWholeImage.Enabled);

			Window window = new Window { Data = new Jaltevio.System.Collections.Collection() };
			tool.CurrentWindow = window;
			Assert.False(tool.Commands.ExportWholeImageAndOS.Enabled);

			window.Data.Add(new Jaltevio.Images.Image(new Coordinates(4, 3)));
			tool.UpdateCommands();
			Assert.True(tool.Commands.ExportWholeImage.Enabled);
			Assert.True(tool.Commands.ExportWholeImageAndOS.Enabled);
		}

		/// <summary>
		/// The measurement options dialog is built from its resources: its format list offers the
		/// numeric formats that a measurement's values are written with.
		/// </summary>
		[Fact]
		public void TheMeasurementOptionsDialogOpensWithItsListOfNumberFormats()
		{
			using (var dialog = new MeasurementSettingsOptionsDialog())
			{
				Assert.Equal(20, dialog.m_comboBoxFormat.Items.Count);
				Assert.Equal("1.50", 1.5.ToString((string)dialog.m_comboBoxFormat.Items[3], global::System.Globalization.CultureInfo.InvariantCulture));
			}
		}
	}
}
