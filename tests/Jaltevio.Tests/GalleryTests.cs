using Jaltevio.Gallery;
using Jaltevio.PointClouds;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class GalleryTests
	{
		[Fact]
		public void AnUnnamedPointCloudIsTitledAfterItsFileWithoutTheExtension()
		{
			using (var cloud = new PointCloud())
			{
				cloud.FileName = "/data/site.pts";
				var names = new LIStringCollection();
				names.Add(MetadataLoader.m_titlePropertyName);

				IExtendedPropertyDictionary properties = new PointCloudPropertiesProvider(cloud).PreviewExtendedProperties(names);

				Assert.Equal("site", properties[MetadataLoader.m_titlePropertyName].Value);
				// The point count comes whether or not it was asked for.
				Assert.Equal(0L, properties[PointCloudPropertiesProvider.m_countPropertyName].Value);
			}
		}
	}
}
