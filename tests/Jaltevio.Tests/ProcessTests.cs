using System.IO;
using System.Linq;
using Aphelion4.Activities;
using Jaltevio.Geometry;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ProcessTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;
		readonly string m_path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");

		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
			File.Delete(m_path);
		}

		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// A grey image of 200 × 120 (30) with five blobs (10 × 10 of 150, 20 × 5 of 170, 8 × 8 of 190,
		/// 30 × 20 of 210, 6 × 12 of 230), opened into the project as File > Open does.
		/// </summary>
		Jaltevio.Images.IImage GreyBlobs()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			using (var bitmap = new global::System.Drawing.Bitmap(200, 120))
			using (var graphics = global::System.Drawing.Graphics.FromImage(bitmap))
			{
				graphics.Clear(global::System.Drawing.Color.FromArgb(30, 30, 30));
				foreach (int[] blob in new[] { new[] { 10, 10, 10, 10, 150 }, new[] { 40, 20, 20, 5, 170 }, new[] { 100, 10, 8, 8, 190 }, new[] { 140, 60, 30, 20, 210 }, new[] { 20, 80, 6, 12, 230 } })
					using (var brush = new global::System.Drawing.SolidBrush(global::System.Drawing.Color.FromArgb(blob[4], blob[4], blob[4])))
						graphics.FillRectangle(brush, blob[0], blob[1], blob[2], blob[3]);
				bitmap.Save(m_path, global::System.Drawing.Imaging.ImageFormat.Png);
			}
			Aphelion4.Application.Project.OpenFile(m_path);
			return Aphelion4.Application.Project.Images[Aphelion4.Application.Project.Images.Count - 1];
		}

		/// <summary>
		/// The five blobs extracted (grey 128 to 255), Object Global Measurements gives the global
		/// object set one region of their 936 pixels, with the statistics of the grey values under them.
		/// </summary>
		[Fact]
		public void ObjectGlobalMeasurementsGiveTheStatisticsOfTheImageUnderTheObjects()
		{
			GreyBlobs();
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			tool.BandThresholdMin = 128;
			tool.BandThresholdMax = 255;
			tool.Commands.Compute.Execute();
			var measurements = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Measurements>();
			Aphelion4.Application.CurrentActivity = measurements;
			global::System.Windows.Forms.Application.DoEvents();

			Field<Jaltevio.Measurements.MeasurementTool>(measurements, "m_automaticMeasurementTool").Commands.ComputeGlobal.Execute();

			var global = Aphelion4.Application.Project.ObjectsGlobalObjectSet;
			var key = global.Keys[global.Keys.Length - 1];
			Assert.Equal(new object[] { 150.0, 230.0, 186720.0, 210.0 }, new[] { "Minimum", "Maximum", "Volume", "Median" }.Select(name => global[new LIString(name), key]));
			Assert.Equal(186720.0 / 936, (double)global[new LIString("Mean"), key], 6);
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}

		/// <summary>
		/// Process > Images > Geometry > Translate opens its arguments; Process > Images > Arithmetic >
		/// Invert of the grey image into a new image adds to the project the image of 255 - v.
		/// </summary>
		[Fact]
		public void InvertInvokedFromTheFunctionViewGivesItsNewImageInTheProject()
		{
			var image = GreyBlobs();
			var developer = Aphelion4.Application.Activities.Find<Developer>();
			Aphelion4.Application.CurrentActivity = developer;
			var commands = Field<Jaltevio.Commands.CommandCollection>(developer, "m_functionCommands").Cast<Jaltevio.Commands.Command>();
			commands.Single(c => c.Name.Value == "Images.Geometry.Translate").Execute();
			commands.Single(c => c.Name.Value == "Images.Arithmetic.Invert").Execute();
			developer.FunctionView.SelectedMethod.Editor(0).Value = image;
			int count = Aphelion4.Application.Project.Images.Count;

			developer.FunctionView.Invoke();

			Assert.Equal(count + 1, Aphelion4.Application.Project.Images.Count);
			var inverted = Aphelion4.Application.Project.Images[count];
			Assert.Equal(new object[] { (byte)105, (byte)225 }, new[] { inverted[new Coordinates(12, 12)], inverted[new Coordinates(0, 0)] });
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}

		/// <summary>
		/// An object-set view's Export to CSV heads its columns with the attributes' names.
		/// </summary>
		[Fact]
		public void TheCSVExportOfAnObjectSetViewHeadsItsColumnsWithTheAttributesNames()
		{
			var objectSet = new Jaltevio.ObjectSets.ObjectSet();
			objectSet.Attributes.Add(typeof(double), "Area");
			objectSet[new LIString("Area"), objectSet.Objects.Add()] = 2.0;
			var view = new Jaltevio.ObjectSets.ObjectSetView { Data = objectSet };

			view.Commands.ExportToCSV.Execute(m_path);

			Assert.Equal(new[] { "Key" + Jaltevio.ObjectSets.ObjectSetView.CSVDelimiter + "Area", "1" + Jaltevio.ObjectSets.ObjectSetView.CSVDelimiter + "2" }, File.ReadAllLines(m_path));
		}
	}
}
