using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Jaltevio.Drawing;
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
		public void DrawingTextDialogIsAcceptedByEnterAndGivesBackWhatWasEntered()
		{
			using (var dialog = new global::Drawing.TextDialog())
			{
				dialog.TextTyped = "Pore 1";
				dialog.Alignment = AlignmentEnum.aCenterX | AlignmentEnum.aTop;
				dialog.TextFont = new Font(FontFamily.GenericSansSerif, 20F);
				// Enter reaches the form before its text box (KeyPreview) and accepts the dialog.
				dialog.Shown += delegate
				{
					typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(dialog, new object[] { new KeyPressEventArgs((char)Keys.Enter) });
				};

				Assert.Equal(DialogResult.OK, dialog.ShowDialog());

				Assert.False(dialog.Visible);
				Assert.Equal("Pore 1", dialog.TextTyped);
				Assert.Equal(AlignmentEnum.aCenterX | AlignmentEnum.aTop, dialog.Alignment);
				Assert.Equal(FontFamily.GenericSansSerif.Name, Control<TextBox>(dialog, "m_textBoxFontName").Text);
			}
		}

		[Fact]
		public void DeepLearningRunsItsNetsOnTheProcessorOnlyWhenTheGraphicsCardIsNotChosen()
		{
			using (var form = new global::DeepLearning.Form1())
			{
				form.Show();
				var options = (Jaltevio.DeepLearning.TensorFlowExecutionOptions)typeof(global::DeepLearning.Form1)
					.GetField("m_executionOptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				Assert.False(options.CpuOnly);

				Control<CheckBox>(form, "m_useGpuCheckBox").Checked = false;

				Assert.True(options.CpuOnly);
				Assert.False(Control<Button>(form, "m_detectButton").Enabled);
			}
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
