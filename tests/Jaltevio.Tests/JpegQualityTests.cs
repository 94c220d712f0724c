using System.IO;
using System.Linq;
using Jaltevio.Images;
using Jaltevio.System;
using Xunit;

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
		/// Tools > Options, Images: the JPEG quality set in the images settings (as the options' property
		/// grid sets it) is the one an image is saved at under a .jpg name (as File > Save As saves it once
		/// its dialog gives the name): an image's file at 20 is smaller than at 100.
		/// </summary>
		[Fact]
		public void AnImageSavedAsJpgAtTheQualityOfTheImagesSettingsIsSmallerAt20ThanAt100()
		{
			MainProgramTests.MainFormShown();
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
				var saveable = (Jaltevio.IO.ISaveable)Aphelion4.Application.Images[images];
				long[] sizes = new byte[] { 20, 100 }.Select(q =>
				{
					settings.JPEGQuality = q;
					string fileName = Path.Combine(m_folder, "Rings" + q + ".jpg");
					saveable.FileName = fileName;
					saveable.Save();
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
