using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Chart;
using Jaltevio.Charts;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Image = Jaltevio.Images.Image;
using Jaltevio.Measurements;
using Xunit;

namespace Jaltevio.Tests
{
	public class ChartsTests
	{
		private static Image GreyImage(params int[] values)
		{
			// A one-row image: pixel x takes values[x].
			Image image = new Image(new Coordinates(values.Length, 1), new UniformFormat(new StorageOrder("XY")));
			for (int x = 0; x < values.Length; x++)
				image[new Coordinates(x, 0)] = values[x];
			return image;
		}

		private static ChartDataSeriesCollection Series(ChartView view)
		{
			// The chart is taken to be the view's first child control, with its series in Group0.
			return ((C1Chart)view.Controls[0]).ChartGroups.Group0.ChartData.SeriesList;
		}

		[Fact]
		public void ChartViewInAFormShowsAnImagesHistogramAsBarsCenteredOnTheirClasses()
		{
			IHistogram histogram = null;
			Jaltevio.Images.Measurements.Functions.Histogram(GreyImage(0, 1, 1, 3), ref histogram);

			using (var form = new Form { Size = new Size(300, 200) })
			{
				var view = new ChartView { Dock = DockStyle.Fill };
				form.Controls.Add(view);
				// Data is set only after the view sits on a shown form, and messages are pumped
				// before the series are read.
				form.Show();
				view.Data = histogram as IChartable2D;
				view.Refresh();
				Application.DoEvents();

				// The class values are hidden, their frequencies drawn as bars: each bar sits half
				// a class to the right of its class's value.
				ChartDataSeries bars = Assert.Single(Series(view));
				// Values 0 to 3 make four classes. Class 2 has no pixel. Of the four pixels, the
				// frequencies are 1/4, 2/4, 0 and 1/4.
				Assert.Equal(new object[] { 0.5, 1.5, 2.5, 3.5 }, bars.X.Cast<object>());
				Assert.Equal(new object[] { 0.25, 0.5, 0.0, 0.25 }, bars.Y.Cast<object>());
				Assert.Same(view.Interactors[typeof(Histogram)], view.CurrentInteractor);
			}
		}

		[Fact]
		public void AProfileIsDrawnAsALineOverItsSampleIndexWithItsCoordinatesHidden()
		{
			IProfile profile;
			// Both ends are included: samples 1 to 3 give 6, 7 and 8, plotted over indices 0 to 2.
			Jaltevio.Images.Measurements.Functions.Profile(GreyImage(5, 6, 7, 8), new Coordinates(1, 0), new Coordinates(3, 0), out profile);

			var view = new ChartView();
			view.Data = profile as IChartable2D;

			ChartDataSeries line = Assert.Single(Series(view));
			Assert.Equal(SeriesDisplayEnum.Show, line.Display);
			Assert.Equal(new object[] { 0.0, 1.0, 2.0 }, line.X.Cast<object>());
			Assert.Equal(new object[] { 6.0, 7.0, 8.0 }, line.Y.Cast<object>());

			// Emptied, the chart's context menu opens with no series left to show or hide.
			view.Data = null;
			// Opening the menu after Data is set to null must not throw.
			ContextMenuStrip menu = ((C1Chart)view.Controls[0]).ContextMenuStrip;
			menu.Show(Point.Empty);
			menu.Close();
		}

		[Fact]
		public void TheProfileToolProfilesItsLineFromTheWholePixelsOfItsEnds()
		{
			var view = new ImageView();
			view.Data.Add(GreyImage(5, 6, 7, 8));
			// The drawing tool's Window links the profile tool to the view that holds the image.
			var tool = new ProfileTool { DrawingTool = new Jaltevio.Drawing.DrawingTool { Window = view } };
			IProfile profile = null;
			ProfileChangedEventHandler handler = (sender, e) => profile = e.Profile;
			tool.ProfileChanged += handler;

			// 1.7 and 3.9 are cut to 1 and 3, not rounded.
			tool.CurrentShape = new LineF(1.7f, 0.2f, 3.9f, 0f, AxisEnum.XY);

			Assert.NotNull(profile);
			Assert.Equal(3L, profile.Count);
			Assert.Equal(new[] { 6.0, 7.0, 8.0 }, Enumerable.Range(0, 3).Select(i => profile[i, 0]));
			// The end at 3.9 becomes pixel 3.
			Assert.Equal(3L, profile.Coordinates[2].X);
			// The handler stays reachable until the assertions have run.
			global::System.GC.KeepAlive(handler);
		}

		[Fact]
		public void ARangeDraggedOverAHistogramIsSnappedToTheBoundsOfItsClasses()
		{
			IHistogram histogram = null;
			Jaltevio.Images.Measurements.Functions.Histogram(GreyImage(0, 1, 1, 3), ref histogram);
			var view = new ChartView { Size = new Size(400, 300) };
			view.Data = histogram as IChartable2D;
			var interactor = (Jaltevio.Charts.Interactor.HistogramInteractor)view.CurrentInteractor;
			// Only selection is active, so the drag selects a range.
			interactor.ActiveInteractions = Jaltevio.Charts.Interactor.InteractionTypeEnum.itSelection;
			ChartGroup group = ((C1Chart)view.Controls[0]).ChartGroups.Group0;
			int x1 = 0, x2 = 0, y = 0;
			// The bar of class 1 spans 1 to 2, with its middle at 1.5. So 1.2 lies left of the
			// middle and snaps to 1, and 2.7 lies right of the middle of 2 to 3 and snaps to 3.
			group.DataCoordToCoord(1.2, 0.1, ref x1, ref y);
			group.DataCoordToCoord(2.7, 0.1, ref x2, ref y);

			// Each end goes to the bound of its bar's class on its side of the bar's middle.
			interactor.OnMouseDown(view, new MouseEventArgs(MouseButtons.Left, 1, x1, y, 0));
			interactor.OnMouseMove(view, new MouseEventArgs(MouseButtons.Left, 0, x2, y, 0));
			interactor.OnMouseUp(view, new MouseEventArgs(MouseButtons.Left, 1, x2, y, 0));

			var range = Assert.Single(interactor.SelectedRanges);
			Assert.Equal(1.0, range.Minimum, 6);
			Assert.Equal(3.0, range.Maximum, 6);
		}

		[Fact]
		public void AnObjectSetViewInAFormListsItsObjectsByRowAndItsAttributesByColumn()
		{
			var objectSet = new Jaltevio.ObjectSets.ObjectSet();
			objectSet.Attributes.Add(typeof(float), "Area");
			foreach (float value in new[] { 2f, 3f })
				objectSet[new Jaltevio.System.LIString("Area"), objectSet.Objects.Add()] = value;

			using (var form = new Form { Size = new Size(300, 200) })
			{
				var view = new Jaltevio.ObjectSets.ObjectSetView { Data = objectSet, Dock = DockStyle.Fill };
				form.Controls.Add(view);
				form.Show();
				view.Refresh();
				Application.DoEvents();

				var grid = (C1.Win.C1FlexGrid.C1FlexGrid)FindGrid(view);
				Assert.NotNull(grid.Cols["Key"]);
				// Row 0 is the header; the objects follow in rows 1 and 2 in the order they were
				// added.
				Assert.Equal(new object[] { 2f, 3f }, new[] { grid[1, grid.Cols.IndexOf("Area")], grid[2, grid.Cols.IndexOf("Area")] });
			}
		}

		private static Control FindGrid(Control parent)
		{
			// The search is depth-first: it returns the first grid found, or null when there is
			// none.
			foreach (Control child in parent.Controls)
			{
				if (child is C1.Win.C1FlexGrid.C1FlexGrid)
					return child;
				Control grid = FindGrid(child);
				if (grid != null)
					return grid;
			}
			return null;
		}
	}
}
