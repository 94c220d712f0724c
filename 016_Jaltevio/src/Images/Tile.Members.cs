using System;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images
{
	/// <summary>
	/// The members of Tile that the engine's side of the class held: its tiled image, index,
	/// place, Z order and image.
	/// </summary>
	public partial class Tile
	{
		private ITiledImage m_tiledImage;
		private long m_index;
		private ICoordinatesD m_location;
		private long m_zOrder;
		private IImage m_image;
		private IExtendedPropertyDictionary m_extendedProperties;

		internal Tile(ITiledImage tiledImage, long index, IImage image, ICoordinatesD location)
		{
			Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			m_tiledImage = tiledImage;
			m_index = index;
			m_image = image;
			m_location = location;
			// The Z order starts equal to the index, so tiles stack in index order until ZOrder is
			// set.
			m_zOrder = index;
			// GC.KeepAlive keeps the tile reachable up to this point, past the read of its proxy
			// handle.
			GC.KeepAlive(this);
		}

		public virtual ITiledImage TiledImage
		{
			get { return m_tiledImage; }
		}

		public virtual long Index
		{
			get { return m_index; }
		}

		public virtual ICoordinatesD Location
		{
			get { return m_location; }
			set { m_location = value; }
		}

		/// <summary>
		/// The place of the tile counted in tiles of its size.
		/// </summary>
		public virtual ICoordinates Indices
		{
			get
			{
				ICoordinates size = Size;
				// Tile numbers are truncated toward zero. A tile at x 1024 that is 512 wide is in
				// column 2, and a location between boundaries rounds down to the column it starts
				// in.
				return new Coordinates((long)(m_location.X.Value / size.X.Value), (long)(m_location.Y.Value / size.Y.Value), AxisEnum.XY);
			}
		}

		public virtual ICoordinates Size
		{
			get { return m_image.Size; }
		}

		public virtual long ZOrder
		{
			get { return m_zOrder; }
			set { m_zOrder = value; }
		}

		public virtual IImage Image
		{
			get { return m_image; }
			set { m_image = value; }
		}

		public virtual string FileName
		{
			// Null when the image is not saveable.
			get { return (m_image as Jaltevio.IO.ISaveable)?.FileName; }
		}

		public virtual void Invalidate()
		{
		}

		public virtual ITile[] SubTiles
		{
			// Always empty, and a new array on every read.
			get { return new ITile[0]; }
		}

		/// <summary>
		/// The region of the tile's image, at full resolution.
		/// </summary>
		public virtual IImage GetSubImage(IBox region)
		{
			// The result has the region's size and the image's format, and its origin is the
			// region's P1. A region at (10, 20) of size 4 by 3 copies image pixels 10 to 13 by 20
			// to 22.
			IImage result = new Image(region.Size, m_image.Format);
			for (long y = 0; y < region.Size.Y.Value; y++)
			{
				for (long x = 0; x < region.Size.X.Value; x++)
				{
					result[new Coordinates(x, y, AxisEnum.XY)] = m_image[new Coordinates(region.P1.X.Value + x, region.P1.Y.Value + y, AxisEnum.XY)];
				}
			}
			return result;
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				// Made on first read. ExtendedPropertyExists below reports false before then
				// without making it.
				if (m_extendedProperties == null)
				{
					m_extendedProperties = new ExtendedPropertyDictionary();
				}
				return m_extendedProperties;
			}
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
		}
	}
}
