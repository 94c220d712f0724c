using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Jaltevio.Tests
{
	public class PadsTests : IDisposable
	{
		/// <summary>The Images folder shipped beside bin, where the programs' images are.</summary>
		internal static readonly string ShippedImages = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PadsTests).Assembly.Location), "..", "..", "..", "Images"));

		/// <summary>
		/// The image folder as Pads, Clocks and WCCo add it at their load, from their path in this folder
		/// (lowercased, "..\..\..\Images" in the place of the program's name). Mono's
		/// Application.ExecutablePath is the runner's here, so the tests add it in the programs' stead.
		/// </summary>
		internal static readonly string ProgramImages = Path.GetDirectoryName(typeof(PadsTests).Assembly.Location).ToLower() + @"/..\..\..\Images";

		internal static void ClickMenu(Form form, string name)
		{
			foreach (ToolStripItem menu in form.MainMenuStrip.Items)
				foreach (ToolStripItem item in ((ToolStripMenuItem)menu).DropDownItems)
					if (item.Name == name)
						item.PerformClick();
		}

		internal static string Comment(Form form)
		{
			return ((RichTextBox)form.Controls.Find("m_richTextBoxComment", true)[0]).Text;
		}

		internal static Jaltevio.System.Collections.ICollection ViewData(Form form, string viewField)
		{
			object view = form.GetType().GetField(viewField, global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).GetValue(form);
			return ((Jaltevio.Images.ImageView)view).Data;
		}

		public PadsTests()
		{
			Jaltevio.Images.IO.Globals.ImageFolders.Add(ProgramImages);
		}

		public void Dispose()
		{
			Jaltevio.Images.IO.Globals.ImageFolders.Remove(ProgramImages);
		}

		[Fact]
		public void DetectingThePadsOfTheShippedBoardCountsEachBrightPadAndReplacesTheLastDetection()
		{
			using (var form = new Pads.MainForm())
			{
				// Loading the form reads Pads.tif from the image folders and shows it.
				form.Show();
				Assert.Equal("Click on Detect, Pads to process the image", Comment(form));

				ClickMenu(form, "m_padsToolStripMenuItem");
				Assert.Equal("16 pads detected", Comment(form));

				ClickMenu(form, "m_padsToolStripMenuItem");
				var data = ViewData(form, "m_imageView");
				Assert.Equal(2, data.Count);
				Assert.IsType<Jaltevio.Images.Image>(data[0]);
				Assert.Equal("16 pads detected", Comment(form));
			}
		}
	}
}
