using System.Linq;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Measurements;
using Xunit;

namespace Jaltevio.Tests
{
	public class ChartsTests
	{
		private static Image GreyImage(params int[] values)
		{
			Image image = new Image(new Coordinates(values.Length, 1), new UniformFormat(new StorageOrder("XY")));
			for (int x = 0; x < values.Length; x++)
				image[new Coordinates(x, 0)] = values[x];
			return image;
		}

		[Fact]
		public void TheProfileToolProfilesItsLineFromTheWholePixelsOfItsEnds()
		{
			var view = new ImageView();
			view.Data.Add(GreyImage(5, 6, 7, 8));
			var tool = new ProfileTool { DrawingTool = new Jaltevio.Drawing.DrawingTool { Window = view } };
			IProfile profile = null;
			ProfileChangedEventHandler handler = (sender, e) => profile = e.Profile;
			tool.ProfileChanged += handler;

			// 1.7 and 3.9 are cut to 1 and 3, not rounded.
			tool.CurrentShape = new LineF(1.7f, 0.2f, 3.9f, 0f, AxisEnum.XY);

			Assert.NotNull(profile);
			Assert.Equal(3L, profile.Count);
			Assert.Equal(new[] { 6.0, 7.0, 8.0 }, Enumerable.Range(0, 3).Select(i => profile[i, 0]));
			Assert.Equal(3L, profile.Coordinates[2].X);
			global::System.GC.KeepAlive(handler);
		}
	}
}
