using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.ObjectSets;
using Xunit;

namespace Jaltevio.Tests
{
	public class WCCoTests : IDisposable
	{
		/// <summary>
		/// Kept so Dispose can put back the global handler that other tests rely on.
		/// </summary>
		readonly Jaltevio.System.IExceptionHandler m_handler = Library.ExceptionHandler;

		public WCCoTests()
		{
			// xUnit makes a new instance per test, so this folder is added here and removed in
			// Dispose to keep the global list unchanged between tests.
			Jaltevio.Images.IO.Globals.ImageFolders.Add(PadsTests.ProgramImages);
			ActivitiesTests.Errors.Exceptions.Clear();
			Library.ExceptionHandler = ActivitiesTests.Errors;
		}

		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			Jaltevio.Images.IO.Globals.ImageFolders.Remove(PadsTests.ProgramImages);
		}

		[Fact]
		public void StartingTheProcessingMeasuresTheCoPhaseAndDrawsItsClusterInYellowOverTheInputImage()
		{
			using (var form = new WCCo.MainForm())
			{
				form.Show();
				// The options form is held in a private field, so it is reached through
				// reflection.
				var options = (Form)typeof(WCCo.MainForm).GetField("m_optionsForm", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).GetValue(form);
				((NumericUpDown)options.Controls.Find("numericUpDownTime", true)[0]).Value = 0;
				var texts = new List<string>();
				form.Controls.Find("richTextBoxAff", true)[0].TextChanged += (sender, e) => texts.Add(((Control)sender).Text);
				var data = PadsTests.ViewData(form, "m_imageView1");
				object input = data[0];

				((MenuStrip)form.Controls.Find("menuStrip", true)[0]).Items["startToolStripMenuItem"].PerformClick();

				Assert.Empty(ActivitiesTests.Errors.Exceptions);
				// 157534 of 512 * 512 = 262144 pixels gives about 60.09 %; the text is built from
				// the same double expression so the formatting matches.
				Assert.Contains(texts, text => text.EndsWith("Cobalt phase ratio: " + 157534 * 100.0 / 512 / 512 + "% Vol"));
				Assert.Equal("Resulting Segmentation of WC grains", texts[texts.Count - 1]);
				Assert.Equal(3, data.Count);
				// The input image stays the first item; the cobalt layer is added as the third.
				Assert.Same(input, data[0]);
				var co = (IAttribute)data[2];
				Assert.Equal(1, co.ObjectSet.Objects.Count);
				Assert.Equal(global::System.Drawing.Color.Yellow, ((Jaltevio.Drawing.IDrawable)co).StandardProperties.LineColor);
			}
		}
	}
}
