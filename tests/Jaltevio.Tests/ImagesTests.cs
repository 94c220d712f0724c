using System;
using System.IO;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.IO;
using Jaltevio.IO;
using Jaltevio.System;
using Xunit;
using File = System.IO.File;

namespace Jaltevio.Tests
{
	public class ImagesTests : IDisposable
	{
		/// <summary>A bitmap reader of .tif files that notes the file it is asked to read.</summary>
		private class NotingReader : IBitmapReader
		{
			public string FileName;
			private IStringCollection m_extensions = new StringCollection();

			public NotingReader() { m_extensions.Add("tif"); }

			public IStringCollection Extensions { get { return m_extensions; } }
			public string Description { get { return "Noting reader"; } }
			public Type Type { get { return typeof(IImage); } }
			public IWriter Writer { get; set; }
			public object Read(string fileName) { return Read(fileName, ConversionOptionsEnum.Default, null); }
			public object Read(string fileName, ConversionOptionsEnum conversionOptions) { return Read(fileName, conversionOptions, null); }
			public object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties) { FileName = fileName; return null; }
			public void Read(string fileName, object target) { FileName = fileName; }
			public void Read(string fileName, object target, ConversionOptionsEnum conversionOptions) { FileName = fileName; }
			public void Read(string fileName, object target, IBox region, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties) { FileName = fileName; }

			public bool GetFormat(string fileName, out ICoordinates size, out IFormat format, out ConversionOptionsEnum conversionOptions, out IException exception)
			{
				size = null; format = null; conversionOptions = ConversionOptionsEnum.Default; exception = null;
				return true;
			}
		}

		private readonly string m_first = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
		private readonly string m_second = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
		private readonly NotingReader m_reader = new NotingReader();

		public ImagesTests()
		{
			Jaltevio.Images.IO.Globals.ImageFolders.Add(m_first);
			Jaltevio.Images.IO.Globals.ImageFolders.Add(m_second);
			Jaltevio.Images.IO.Globals.BitmapReaders.Add(m_reader);
		}

		public void Dispose()
		{
			Jaltevio.Images.IO.Globals.BitmapReaders.Remove(m_reader);
			Jaltevio.Images.IO.Globals.ImageFolders.Remove(m_first);
			Jaltevio.Images.IO.Globals.ImageFolders.Remove(m_second);
			Directory.Delete(m_first, true);
			Directory.Delete(m_second, true);
		}

		[Fact]
		public void AnImageReadByItsBareNameIsReadFromTheImageFolderHoldingIt()
		{
			string path = Path.Combine(m_second, "Pads.tif");
			File.WriteAllBytes(path, new byte[] { 0 });

			Image image = new Image();
			image.Read("Pads.tif");

			Assert.Equal(path, m_reader.FileName);
			Assert.Equal(path, image.FileName);
			Assert.True(image.Saved);
		}

		[Fact]
		public void TheFirstImageFolderHoldingTheFileWinsAndANameFoundNowhereThrows()
		{
			File.WriteAllBytes(Path.Combine(m_first, "Clocks.tif"), new byte[] { 0 });
			File.WriteAllBytes(Path.Combine(m_second, "Clocks.tif"), new byte[] { 0 });

			Jaltevio.Images.IO.Globals.BitmapReaders.Read("Clocks.tif", ConversionOptionsEnum.Default, null);

			Assert.Equal(Path.Combine(m_first, "Clocks.tif"), m_reader.FileName);
			Assert.Throws<FileNotFoundException>(() => Jaltevio.Images.IO.Globals.BitmapReaders.Read("WCCo.tif", ConversionOptionsEnum.Default, null));
		}

		[Fact]
		public void ReadersAreFoundByExtensionAndAFileNoReaderListsIsRefused()
		{
			File.WriteAllBytes(Path.Combine(m_first, "Ceramic.png"), new byte[] { 0 });

			Assert.Same(m_reader, Jaltevio.Images.IO.Globals.BitmapReaders.FindFirst(".TIF", false));
			Assert.Null(Jaltevio.Images.IO.Globals.BitmapReaders.FindFirst("TIF", true));
			Assert.Throws<global::System.Exception>(() => Jaltevio.Images.IO.Globals.BitmapReaders.Read("Ceramic.png", ConversionOptionsEnum.Default, null));
		}
	}
}
