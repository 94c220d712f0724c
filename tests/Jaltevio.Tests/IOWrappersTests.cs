using System;
using System.Drawing;
using System.IO;
using System.Threading;
using Jaltevio.Gallery;
using Jaltevio.Images;
using Jaltevio.IO;
using Xunit;

namespace Jaltevio.Tests
{
	public class IOWrappersTests : IDisposable
	{
		private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

		public void Dispose()
		{
			Directory.Delete(m_folder, true);
		}

		private static Jaltevio.Images.Image Picture(int width, int height)
		{
			global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(width, height);
			bitmap.SetPixel(2, 1, Color.FromArgb(200, 40, 90));
			return new Jaltevio.Images.Image(bitmap);
		}

		[Fact]
		public void AnImageWrittenByTheWriterOfItsExtensionReadsBackThroughTheReaders()
		{
			string path = Path.Combine(m_folder, "picture.png");
			Jaltevio.IO.Globals.Writers.Write(path, Picture(4, 3), ConversionOptionsEnum.Default);

			Jaltevio.Images.Image read = (Jaltevio.Images.Image)Jaltevio.IO.Globals.Readers.Read(path, ConversionOptionsEnum.Default);
			Jaltevio.Images.Image target = new Jaltevio.Images.Image();
			Jaltevio.IO.Globals.Readers.Read(path, target, ConversionOptionsEnum.Default);

			foreach (Jaltevio.Images.Image image in new[] { read, target })
			{
				global::System.Drawing.Bitmap bits;
				image.ToBitmap(out bits);
				Assert.Equal(new Size(4, 3), bits.Size);
				Assert.Equal(Color.FromArgb(200, 40, 90).ToArgb(), bits.GetPixel(2, 1).ToArgb());
			}
		}

		[Fact]
		public void TheGalleryGivesAnImageFileItsPictureShrunkToTheThumbnailSize()
		{
			string path = Path.Combine(m_folder, "wide.png");
			Jaltevio.IO.Globals.Writers.Write(path, Picture(64, 32), ConversionOptionsEnum.Default);
			FileMetadataLoader.FileInfoThumbnailProvider provider = new FileMetadataLoader.FileInfoThumbnailProvider(new FileInfo(path));
			Jaltevio.Drawing.SizeCollection sizes = new Jaltevio.Drawing.SizeCollection();
			sizes.Add(new Size(16, 16));

			IImageCollection thumbnails = provider.Thumbnails(provider.ThumbnailNames, sizes);

			Assert.Equal(1, thumbnails.Count);
			global::System.Drawing.Bitmap bits;
			((Jaltevio.Images.Image)thumbnails[0]).ToBitmap(out bits);
			Assert.Equal(new Size(16, 8), bits.Size);
		}

		class PostedChanges : SynchronizationContext
		{
			public readonly global::System.Collections.Concurrent.BlockingCollection<Action> Posted = new global::System.Collections.Concurrent.BlockingCollection<Action>();
			public override void Post(SendOrPostCallback d, object state) { Posted.Add(() => d(state)); }
		}

		[Fact]
		public void AFolderCreatedOnDiskJoinsTheFolderCollectionOnTheThreadThatMadeIt()
		{
			PostedChanges context = new PostedChanges();
			SynchronizationContext previous = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(context);
			FolderCollection folders = new FolderCollection(new global::System.IO.DirectoryInfo(m_folder));
			SynchronizationContext.SetSynchronizationContext(previous);

			Directory.CreateDirectory(Path.Combine(m_folder, "sub"));
			Action change;
			Assert.True(context.Posted.TryTake(out change, 10000));
			Assert.Equal(0, folders.Count);
			change();
			Assert.Equal(Path.Combine(m_folder, "sub"), folders[0].FullName);
		}
	}
}
