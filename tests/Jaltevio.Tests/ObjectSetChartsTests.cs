using System.IO;
using System.Linq;
using Aphelion4.Activities;
using Jaltevio.Charts;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ObjectSetChartsTests : global::System.IDisposable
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
		/// Five blobs (4 × 4, 10 × 6, 12 × 12, 20 × 10, 8 × 15) extracted and measured by Measurements > Compute.
		/// </summary>
		Aphelion4.Activities.Measurements MeasuredExtraction()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			using (var bitmap = new global::System.Drawing.Bitmap(160, 100))
			using (var graphics = global::System.Drawing.Graphics.FromImage(bitmap))
			{
				graphics.Clear(global::System.Drawing.Color.FromArgb(20, 20, 20));
				foreach (int[] blob in new[] { new[] { 10, 10, 4, 4, 140 }, new[] { 40, 10, 10, 6, 160 }, new[] { 80, 30, 12, 12, 180 }, new[] { 120, 50, 20, 10, 200 }, new[] { 20, 60, 8, 15, 220 } })
					using (var brush = new global::System.Drawing.SolidBrush(global::System.Drawing.Color.FromArgb(blob[4], blob[4], blob[4])))
						graphics.FillRectangle(brush, blob[0], blob[1], blob[2], blob[3]);
				bitmap.Save(m_path, global::System.Drawing.Imaging.ImageFormat.Png);
			}
			Aphelion4.Application.Project.OpenFile(m_path);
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
			Field<MeasurementTool>(measurements, "m_automaticMeasurementTool").Commands.Compute.Execute();
			global::System.Windows.Forms.Application.DoEvents();
			return measurements;
		}

		/// <summary>
		/// The five blobs measured: the Area column alone enables Histogram, whose classes hold the five objects between
		/// the smallest and largest area; Area and Mean enable Scatter Plot, charted with five points (area,
		/// mean); the BITMAP column alone enables neither.
		/// </summary>
		[Fact]
		public void MeasuredAreaAndMeanColumnsGiveTheirHistogramAndScatterPlot()
		{
			var measurements = MeasuredExtraction();
			var view = Field<ObjectSetView>(measurements, "m_automaticObjectSetView");
			var chart = Field<ChartView>(measurements, "m_chartView");
			var attributes = view.Data.Attributes;

			view.Commands.SelectAttribute.Execute(attributes["Area"]);
			Assert.True(view.Commands.Histogram.Enabled);
			view.Commands.Histogram.Execute();
			var histogram = Assert.IsAssignableFrom<IHistogram>(chart.Data);
			Assert.Equal(5.0, Enumerable.Range(0, histogram.Count[0]).Sum(i => histogram[i, 0]));
			Assert.Equal(new[] { 16.0, 200.0 }, new[] { histogram.Range[0].Minimum, histogram.Range[0].Maximum });

			view.Commands.SelectAttribute.Execute(attributes["Mean"]);
			Assert.False(view.Commands.Histogram.Enabled);
			Assert.True(view.Commands.ScatterPlot.Enabled);
			view.Commands.ScatterPlot.Execute();
			Assert.IsAssignableFrom<IScatterData2D>(chart.Data);
			Assert.Equal(new[] { 16.0, 60.0, 120.0, 144.0, 200.0 }, chart.Data.XSeries[0].OrderBy(x => x));
			Assert.Equal(new[] { 140.0, 160.0, 180.0, 200.0, 220.0 }, chart.Data.Series[0].OrderBy(y => y));

			view.Commands.DeselectAllAttributes.Execute();
			view.Commands.SelectAttribute.Execute(attributes["BITMAP"]);
			Assert.False(view.Commands.Histogram.Enabled || view.Commands.ScatterPlot.Enabled);
			view.Commands.DeselectAllAttributes.Execute();
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}

		/// <summary>
		/// The five blobs measured: two objects selected in the Object Measurements view, Delete Selected
		/// Objects takes them, their rows and their BITMAP shapes; then Keep Selected Objects with one
		/// selected leaves that one alone.
		/// </summary>
		[Fact]
		public void SelectedObjectsDeletedOrKeptLeaveTheSetWithTheirRowsAndShapes()
		{
			var view = Field<ObjectSetView>(MeasuredExtraction(), "m_automaticObjectSetView");
			IObjectSet set = view.Data;
			var shapes = (Jaltevio.Geometry.IShapeSet)set.Attributes["BITMAP"];
			var rows = Field<global::System.Collections.IDictionary>(view, "m_keyRowMap");
			Key[] keys = set.Keys;
			Assert.Equal(5, keys.Length);
			// Without trailing rows, each key's row holds that object's values.
			view.ShowTrailingRows = false;
			view.GetType().GetMethod("RefreshData", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).Invoke(view, null);
			Assert.All(keys, key => Assert.Equal(set.Attributes["Area"][key], ((C1.Win.C1FlexGrid.Row)rows[key])["Area"]));
			view.ShowTrailingRows = true;

			view.Commands.SelectObject.Execute(keys[1]);
			view.Commands.SelectObject.Execute(keys[3]);
			view.Commands.DeleteSelectedObjects.Execute();
			global::System.Windows.Forms.Application.DoEvents();
			Assert.Equal(new[] { keys[0], keys[2], keys[4] }, set.Keys);
			Assert.Equal(set.Keys, rows.Keys.Cast<Key>().OrderBy(key => key.Value));
			Assert.Equal(set.Keys.Select(key => set.Attributes["BITMAP"][key]), shapes.Cast<object>());

			view.Commands.SelectObject.Execute(keys[0]);
			view.Commands.KeepSelectedObjects.Execute();
			global::System.Windows.Forms.Application.DoEvents();
			Assert.Equal(new[] { keys[0] }, set.Keys);
			Assert.Equal(set.Keys, rows.Keys.Cast<Key>());
			Assert.Equal(1, shapes.Count);
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}
	}
}
