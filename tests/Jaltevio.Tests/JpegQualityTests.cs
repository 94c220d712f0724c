using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.System;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Jaltevio.Tests
{
	public class JpegQualityTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;
		readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

		public void Dispose()
		{
			Directory.Delete(m_folder, true);
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
		}

		/// <summary>
		/// File > Save As of the image of the view, focused, the save dialog answered with the file name
		/// given. Mono's dialog is answered once it has stood a few ticks: its thread that makes the
		/// thumbnails of the folder's images waits on the dialog, which waits on it when it closes.
		/// </summary>
		static void SaveAs(Control view, string fileName)
		{
			view.Focus();
			for (int i = 0; i < 50 && Jaltevio.Windows.FocusWatcher.FocusControl != view; i++)
			{
				global::System.Threading.Thread.Sleep(20);
				Application.DoEvents();
			}
			var dialog = Aphelion4.Application.Project.m_saveFileDialog;
			var timer = new Timer { Interval = 100 };
			int ticks = 0;
			timer.Tick += (s, e) =>
			{
				var form = (Form)typeof(CommonDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
				if (form == null || !form.Visible || ++ticks < 4)
					return;
				timer.Stop();
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = fileName;
				((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
			};
			timer.Start();
			Aphelion4.Application.Project.Commands.SaveAs.Execute();
			timer.Dispose();
		}

		/// <summary>
		/// Tools > Options, Images: the JPEG quality set in the images settings (as the options' property
		/// grid sets it) is the one File > Save As writes a .jpg at: an image's file at 20 is smaller than
		/// at 100.
		/// </summary>
		[Fact]
		public void AnImageSavedAsJpgAtTheQualityOfTheImagesSettingsIsSmallerAt20ThanAt100()
		{
			// Mono disables every other form while one runs modal, and a dialog of another program shown
			// in the tests' process may leave the hidden main form so; the program's own is enabled.
			MainProgramTests.MainFormShown().Enabled = true;
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			var settings = Aphelion4.Application.Settings.Images;
			byte quality = settings.JPEGQuality;
			int images = Aphelion4.Application.Images.Count;
			try
			{
				string path = Path.Combine(m_folder, "Rings.png");
				using (var bitmap = new global::System.Drawing.Bitmap(160, 120))
				{
					for (int y = 0; y < 120; y++)
						for (int x = 0; x < 160; x++)
							bitmap.SetPixel(x, y, global::System.Drawing.Color.FromArgb((x * x + y * y) / 7 % 256, x * 3 / 2, y * 2));
					bitmap.Save(path, global::System.Drawing.Imaging.ImageFormat.Png);
				}
				Aphelion4.Application.Project.OpenFile(path);
				var view = (Control)Aphelion4.Application.ImageView(Aphelion4.Application.Images[images]);
				long[] sizes = new byte[] { 20, 100 }.Select(q =>
				{
					settings.JPEGQuality = q;
					string fileName = Path.Combine(m_folder, "Rings" + q + ".jpg");
					SaveAs(view, fileName);
					return new FileInfo(fileName).Length;
				}).ToArray();
				Assert.True(sizes[0] < sizes[1], string.Join(" < ", sizes));
				Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
			}
			finally
			{
				settings.JPEGQuality = quality;
				foreach (IImage image in Aphelion4.Application.Images.Skip(images).ToArray())
					Aphelion4.Application.Images.Remove(image);
			}
		}
	}
}
