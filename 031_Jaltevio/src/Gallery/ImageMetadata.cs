using System.Collections.Generic;
using System.Drawing;
using Jaltevio.Images;
using Jaltevio.System;

namespace Jaltevio.Gallery
{
	/// <summary>
	/// Represents a collection of image properties associated with a unique item.
	/// </summary>
	/// <remarks>
	/// The default metadata in any extended <see cref="ICell"/> can be accessed by <see cref="ICell.Metadata"/>.
	/// This metadata is considered as loaded instantly (that is, before first draw call of the cell, see <see cref="CellLayoutPanel"/>).
	/// The default implementation of the <see cref="ICell"/> does not use the <see cref="ICell.Metadata"/> or <see cref="ICell.UpdateImages"/>.
	/// For background loads use the <see cref="GalleryView">GalleryView</see> metadata management, that is, override <see cref="ICell.ReadMetadata"/>, <see cref="ICell.BackgroundLoadMetadata"/> and  <see cref="ICell.OnMetadataLoaded"/>.
	/// 
	/// You can request a task to load additional metadata in addition a background task for a certain item using <see cref="MetadataRequestProcessor.RequestLoad(object, ImageMetadata, BackgroundLoadMetadataHandler, MetadataLoadedHandler)">RequestLoad</see>.
	/// To perform metadata manipulations for custom image formats in background, you can use the <see cref="MetadataLoader">MetadataLoader</see> instance which is usually attached to a <see cref="GalleryView">GalleryView</see>.
	/// </remarks>
	public class ImageMetadata
	{
		/// <summary>
		/// A collection of thumbnail <see cref="Image">images</see> stored by <see cref="LIString">identifier</see> and associated with a <see cref="Size">Size</see>.
		/// </summary>
		/// <remarks>
		/// The <see cref="MultiSizeThumbnails">MultiSizeThumbnails</see> are used in known <see cref="ICell">cell</see> implementations to display thumbnails in different views.
		/// To avoid up and downscaling of images multiple thumbnails can be provided.
		/// Additional instances of cells which can display <see cref="Image">images</see> can make use of this feature.
		/// </remarks>
		public class MultiSizeThumbnails : Dictionary<Size, IImage>
		{
			/// <summary>
			/// Entries with the same size are overwritten with the incoming thumbnail.
			/// </summary>
			public void Merge(MultiSizeThumbnails multiSizeThumbnails)
			{
				foreach (var pair in multiSizeThumbnails)
				{
					if (ContainsKey(pair.Key)) this[pair.Key] = pair.Value;
					else base.Add(pair.Key, pair.Value);
				}
			}

			/// <summary>
			/// Returns an instance with missing meta data specified by <i>this</i> but not set in <i>existingThumbnails</i>.
			/// </summary>
			public MultiSizeThumbnails GetMissingData(MultiSizeThumbnails existingThumbnails)
			{
				var missingThumbnails = new MultiSizeThumbnails();
				foreach (Size size in this.Keys)
				{
					// no thumbnail of this size
					if (!existingThumbnails.ContainsKey(size)) missingThumbnails.Add(size, null);
				}
				return missingThumbnails;
			}

			public MultiSizeThumbnails Clone()
			{
				var multiSizeThumbnails = new MultiSizeThumbnails();
				foreach (var pair in this)
				{
					// Images are copied into new Image instances; null placeholders stay null.
					if (pair.Value != null) multiSizeThumbnails.Add(pair.Key, new Jaltevio.Images.Image(pair.Value));
					else multiSizeThumbnails.Add(pair.Key, null);
				}
				return multiSizeThumbnails;
			}
		}

		#region Members

		public Jaltevio.System.ExtendedPropertyDictionary m_properties = new Jaltevio.System.ExtendedPropertyDictionary();
		public Dictionary<LIString, MultiSizeThumbnails> m_thumbnails = new Dictionary<LIString, MultiSizeThumbnails>();
		#endregion

		public ImageMetadata Clone()
		{
			var imageMetadata = new ImageMetadata();
			foreach (var key in m_properties.Keys)
				imageMetadata.m_properties.Add(key, m_properties[key]);
			foreach (var key in m_thumbnails)
				imageMetadata.m_thumbnails.Add(key.Key, key.Value.Clone());
			return imageMetadata;
		}

		/// <summary>
		/// Merges metadata specified by <i>metadata</i> with this instance.
		/// </summary>
		public void Merge(ImageMetadata metadata)
		{
			foreach (var key in metadata.m_properties.Keys)
			{
				// Incoming values win over existing ones with the same key.
				if (m_properties.ContainsKey(key)) m_properties[key] = metadata.m_properties[key];
				else m_properties.Add(key, metadata.m_properties[key]);
			}

			foreach (var pair in metadata.m_thumbnails)
			{
				if (m_thumbnails.ContainsKey(pair.Key))
				{
					m_thumbnails[pair.Key].Merge(pair.Value);
				}
				else m_thumbnails.Add(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// Returns an instance with metadata specified by <i>this</i> but not set in <i>existingMetadata</i>.
		/// </summary>
		public ImageMetadata GetMissingData(ImageMetadata existingMetadata)
		{
			// With no existing metadata, everything required is missing, so a full clone is
			// returned.
			if (existingMetadata != null)
			{
				var missingMetadata = new ImageMetadata();
				foreach (var key in m_properties.Keys)
				{
					// Missing properties are given empty ExtendedProperty instances for the loader
					// to fill.
					if (!existingMetadata.m_properties.ContainsKey(key)) missingMetadata.m_properties.Add(key, new ExtendedProperty(key));
				}
				foreach (var key in m_thumbnails)
				{
					if (!existingMetadata.m_thumbnails.ContainsKey(key.Key)) missingMetadata.m_thumbnails.Add(key.Key, key.Value.Clone());
					else
					{
						// find missing sizes
						var missingSizesForType = key.Value.GetMissingData(existingMetadata.m_thumbnails[key.Key]);
						if (missingSizesForType != null && missingSizesForType.Count > 0)
							missingMetadata.m_thumbnails.Add(key.Key, missingSizesForType);
					}
				}
				return missingMetadata;
			}
			else return Clone();
		}
	}
}
