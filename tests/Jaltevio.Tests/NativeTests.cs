using System;
using System.Reflection;
using Jaltevio.Images.Segmentation;
using Xunit;

namespace Jaltevio.Tests
{
	public class NativeTests
	{
		[Fact]
		public void AWrapperHoldsTheProxyBuiltForItUntilDisposed()
		{
			// The library builds this wrapper around a native merging strategy; the test calls the
			// same internal constructor (null: no native strategy behind it).
			ConstructorInfo constructor = typeof(VolumeMS).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0];
			var strategy = (VolumeMS)constructor.Invoke(new object[] { IntPtr.Zero });

			Assert.False(strategy.ProxyHandle.IsInvalid);
			strategy.Dispose();
			Assert.True(strategy.ProxyHandle.IsInvalid);
		}
	
		[Fact]
		public void InitializeStopsAtTheLicenceCheckWhichRefuses()
		{
			Library.Initialized(0);
			try
			{
				var refusal = Assert.ThrowsAny<Exception>(() => Library.Initialize());
				Assert.Contains("No valid license", refusal.Message);
				Assert.Equal(0, Library.Initialized(-1));
			}
			finally
			{
				Library.InitializeModules();
			}
		}
	

		[Fact]
		public void APaletteChartsItsChannelsAndIsReadBackFromItsBinaryForm()
		{
			var palette = new Jaltevio.Drawing.Palette(3);
			palette[2] = global::System.Drawing.Color.FromArgb(128, 10, 20, 30);
			Assert.Equal(new double[] { 0, 0, 10 }, palette.Series[1]);
			Assert.Equal(new double[] { 0, 1, 2 }, palette.XSeries[3]);
			Assert.Equal(2.0, palette.XBounds[0].Maximum);

			using (var writer = new Jaltevio.System.Serialization.Binary.Writer(true))
			{
				writer.Write(palette);
				using (var reader = new Jaltevio.System.Serialization.Binary.Reader(writer))
				{
					object read = new Jaltevio.Drawing.Palette(1);
					reader.Read(ref read);
					Assert.Equal(3, ((Jaltevio.Drawing.Palette)read).Size);
					Assert.Equal(128, ((Jaltevio.Drawing.Palette)read)[2].A);
				}
			}
		}
	}
}
