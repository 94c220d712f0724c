using System.Windows.Forms;
using Xunit;

namespace Jaltevio.Tests
{
	public class SmallProgramsTests
	{
		static T Control<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void CeramicOptionsAreReadBackAfterTheFormIsClosed()
		{
			var options = new Ceramic.OptionsForm();
			options.Show();
			Control<NumericUpDown>(options, "numericUpDownThreshold").Value = 200;
			Control<NumericUpDown>(options, "numericUpDownTime").Value = 3;
			Control<CheckBox>(options, "checkBoxSurface").Checked = true;

			// Closing only hides the form: the program reads the options from it afterwards.
			options.Close();

			Assert.False(options.Visible);
			Assert.False(options.IsDisposed);
			Assert.Equal(200, options.ThresholdLevel);
			Assert.Equal(3, options.DisplayTime);
			Assert.True(options.CheckSurface);
			Assert.False(options.CheckCircularity);
			options.Dispose();
		}

		[Fact]
		public void WCCoOptionsGiveTheDisplayTimeInWholeSeconds()
		{
			using (var options = new WCCo.OptionsForm())
			{
				Assert.Equal(1, options.DisplayTime);
				Control<NumericUpDown>(options, "numericUpDownTime").Value = 4;
				Assert.Equal(4, options.DisplayTime);
			}
		}
	}
}
