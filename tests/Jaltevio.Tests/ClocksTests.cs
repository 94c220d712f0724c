using System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ClocksTests : IDisposable
	{
		public ClocksTests()
		{
			// The constructor adds the program's image folder to the global search list and
			// Dispose removes it, so the folder is listed only while a test of this class runs.
			Jaltevio.Images.IO.Globals.ImageFolders.Add(PadsTests.ProgramImages);
		}

		public void Dispose()
		{
			Jaltevio.Images.IO.Globals.ImageFolders.Remove(PadsTests.ProgramImages);
		}

		[Fact]
		public void DetectingTheClocksCountsEachDialAndShowsThemOverTheInputImage()
		{
			using (var form = new Clocks.MainForm())
			{
				form.Show();
				var data = PadsTests.ViewData(form, "m_imageView");
				object input = data[0];

				// The dials' segmentation is shown first, the option form's display time long.
				PadsTests.ClickMenu(form, "m_clocksToolStripMenuItem");

				Assert.Equal("2 clocks detected", PadsTests.Comment(form));
				Assert.Equal(2, data.Count);
				// The input image stays first in the view, and the segmentation is added after it.
				Assert.Same(input, data[0]);
			}
		}
	}
}
