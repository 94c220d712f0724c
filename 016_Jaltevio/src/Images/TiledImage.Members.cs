using System;
using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.Images.IO;
using Jaltevio.IO;
using Jaltevio.Measurements;
using Jaltevio.System;

namespace Jaltevio.Images
{
	/// <summary>
	/// The members of TiledImage that the engine's side of the class held: the image at full
	/// resolution, its tiles and sub-resolutions, and the access to a region at a given size.
	/// </summary>
	public partial class TiledImage
	{
		private Image m_image = new Image();
		private List<Tile> m_tiles = new List<Tile>();
		private List<ISubResolution> m_subResolutions = new List<ISubResolution>();
		private double m_defaultSubsamplingFactor = 1;
		private bool m_readOnly;
		private bool m_suspendUpdate;

		public TiledImage()
		{
			SafeProxyHandleRead();
		}

		/// <summary>
		/// A tiled image read from the file; a read-only one is never written back.
		/// </summary>
		public TiledImage(string fileName, bool readOnly)
			: this()
		{
			m_readOnly = readOnly;
			Read(fileName);
		}

		private void SafeProxyHandleRead()
		{
			// The handle is made now, so the events reach the engine through an empty proxy.
			global::Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			GC.KeepAlive(this);
		}

		public virtual ICoordinates Size
		{
			get { return m_image.Size; }
			set { m_image.Size = value; }
		}

		public virtual IFormat Format
		{
			get { return m_image.Format; }
		}

		public virtual IResolution Resolution
		{
			get { return m_image.Resolution; }
			set { m_image.Resolution = value; }
		}

		public virtual object this[ICoordinates location]
		{
			get { return m_image[location]; }
			set { m_image[location] = value; }
		}

		public virtual void SetBitmap(IBitmap data, DataOptionsEnum dataOptions)
		{
			m_image.SetBitmap(data, dataOptions);
		}

		public virtual void SetBitmap(IBitmap data)
		{
			m_image.SetBitmap(data);
		}

		public virtual void Resize(ICoordinates size, ReformatOptionsEnum reformatOptions, Padding padding)
		{
			m_image.Resize(size, reformatOptions, padding);
		}

		public virtual void Reformat(IFormat format, ICoordinates size, ReformatOptionsEnum reformatOptions, Padding padding)
		{
			m_image.Reformat(format, size, reformatOptions, padding);
		}

		public virtual void Reformat(IFormat format, ReformatOptionsEnum reformatOptions)
		{
			m_image.Reformat(format, reformatOptions);
		}

		/// <summary>
		/// Reads the image at full resolution; it is held as one tile at the origin.
		/// </summary>
		public virtual void Read(string fileName, ConversionOptionsEnum conversionOptions, IBitmapReader dataReader, IExtendedPropertiesReaderCollection extendedPropertiesReaders)
		{
			m_image.Read(fileName, conversionOptions, dataReader, extendedPropertiesReaders);
			m_tiles.Clear();
			m_tiles.Add(new Tile(this, 0, m_image, new CoordinatesD(0, 0)));
			m_subResolutions.Clear();
			m_subResolutions.Add(new TiledSubResolution(this, 1, m_image.Size));
		}

		public virtual void Write(string fileName, ConversionOptionsEnum conversionOptions, IBitmapWriter dataWriter, IExtendedPropertiesWriterCollection extendedPropertiesWriters)
		{
			m_image.Write(fileName, conversionOptions, dataWriter, extendedPropertiesWriters);
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_image.ExtendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_image.ExtendedPropertyExists(name);
		}

		public virtual string FileName
		{
			get { return m_image.FileName; }
			set { m_image.FileName = value; }
		}

		public virtual string SuggestedFileName
		{
			get { return m_image.SuggestedFileName; }
			set { m_image.SuggestedFileName = value; }
		}

		public virtual bool Saved
		{
			get { return m_image.Saved; }
			set { m_image.Saved = value; }
		}

		public virtual bool MustBeSaved
		{
			get { return !m_readOnly && m_image.MustBeSaved; }
			set { m_image.MustBeSaved = value; }
		}

		public virtual bool Save()
		{
			return m_readOnly || m_image.Save();
		}

		public virtual bool SuspendUpdate
		{
			get { return m_suspendUpdate; }
			set { m_suspendUpdate = value; }
		}

		public virtual long TileCount
		{
			get { return m_tiles.Count; }
		}

		public virtual ITile Tile(long index)
		{
			return m_tiles[(int)index];
		}

		public virtual ITile Tile(long x, long y, long z)
		{
			foreach (Tile tile in m_tiles)
			{
				ICoordinates indices = tile.Indices;
				if (indices.X.Value == x && indices.Y.Value == y && z == 0)
				{
					return tile;
				}
			}
			return null;
		}

		public virtual ITile Tile(long x, long y)
		{
			return Tile(x, y, 0);
		}

		/// <summary>
		/// The tile indices from the lowest to the highest Z order.
		/// </summary>
		public virtual long[] ZOrderedIndices()
		{
			List<Tile> tiles = new List<Tile>(m_tiles);
			tiles.Sort((a, b) => a.ZOrder.CompareTo(b.ZOrder));
			return tiles.ConvertAll(t => t.Index).ToArray();
		}

		public virtual void SetLocations(ICoordinatesD[] locations)
		{
			for (int i = 0; i < locations.Length && i < m_tiles.Count; i++)
			{
				m_tiles[i].Location = locations[i];
			}
		}

		public virtual void AddSubResolution(string folderName, string tileFileNameFormat, int subsamplingFactor, ICoordinates tileSize)
		{
			m_subResolutions.Add(new TiledSubResolution(this, subsamplingFactor, tileSize));
		}

		public virtual void AddSubResolution(string folderName, string tileFileNameFormat, int subsamplingFactor)
		{
			AddSubResolution(folderName, tileFileNameFormat, subsamplingFactor, Size);
		}

		public virtual ISubResolution[] SubResolutions
		{
			get { return m_subResolutions.ToArray(); }
		}

		public virtual double DefaultSubsamplingFactor
		{
			get { return m_defaultSubsamplingFactor; }
			set { m_defaultSubsamplingFactor = value; }
		}

		/// <summary>
		/// The region of the access properties, sampled at their size.
		/// </summary>
		public virtual IMultiResolutionImageAccess Access(IMultiResolutionImageAccessProperties accessProperties)
		{
			return new MultiResolutionImageAccess(accessProperties.Region, Sample(accessProperties.Region, accessProperties.Size));
		}

		/// <summary>
		/// The pixels of the region taken at the nearest place for each pixel of an image of that
		/// size; places outside the image stay 0.
		/// </summary>
		internal IImage Sample(IBox region, ICoordinates size)
		{
			IImage result = new Image(new Coordinates(size.X.Value, size.Y.Value, AxisEnum.XY), m_image.Format);
			ICoordinates imageSize = m_image.Size;
			double sx = (double)region.Size.X.Value / size.X.Value;
			double sy = (double)region.Size.Y.Value / size.Y.Value;
			for (long y = 0; y < size.Y.Value; y++)
			{
				long v = region.P1.Y.Value + (long)(y * sy);
				if (v < 0 || v >= imageSize.Y.Value)
				{
					continue;
				}
				for (long x = 0; x < size.X.Value; x++)
				{
					long u = region.P1.X.Value + (long)(x * sx);
					if (u < 0 || u >= imageSize.X.Value)
					{
						continue;
					}
					result[new Coordinates(x, y, AxisEnum.XY)] = m_image[new Coordinates(u, v, AxisEnum.XY)];
				}
			}
			return result;
		}
	}
}
