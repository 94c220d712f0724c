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
	}
}
