using System.Drawing;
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
	}
}
