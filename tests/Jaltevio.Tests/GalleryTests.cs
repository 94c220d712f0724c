using System.Collections.Generic;
using System.Windows.Forms;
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
				// The title drops both the folder and the extension, so "/data/site.pts" gives
				// "site".
				cloud.FileName = "/data/site.pts";
				var names = new LIStringCollection();
				names.Add(MetadataLoader.m_titlePropertyName);

				IExtendedPropertyDictionary properties = new PointCloudPropertiesProvider(cloud).PreviewExtendedProperties(names);

				Assert.Equal("site", properties[MetadataLoader.m_titlePropertyName].Value);
				// The point count comes whether or not it was asked for.
				Assert.Equal(0L, properties[PointCloudPropertiesProvider.m_countPropertyName].Value);
			}
		}

		[Fact]
		public void AGalleryInAFormShowsACellAnItemAndSelectAllSelectsEachItem()
		{
			using (var form = new Form())
			using (var first = new PointCloud { FileName = "/data/a.pts" })
			using (var second = new PointCloud { FileName = "/data/b.pts" })
			{
				var gallery = new GalleryView { Dock = DockStyle.Fill, MultiSelect = true };
				form.Controls.Add(gallery);
				form.Show();
				gallery.Data = new List<object> { first, second };
				// Pending messages are processed before the cells are counted. There is one cell
				// per item.
				Application.DoEvents();

				Assert.Equal(2, gallery.GalleryLayout.Control.Controls.Count);
				gallery.Commands.SelectAll.Execute();
				// Select-all selects every item, so both clouds end up selected.
				Assert.Equal(2, gallery.Selection.Count);
			}
		}
	}
}
