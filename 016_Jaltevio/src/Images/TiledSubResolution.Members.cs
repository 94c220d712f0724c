using System;
using System.Collections.Generic;
using Jaltevio.Geometry;

namespace Jaltevio.Images
{
	/// <summary>
	/// The members of TiledSubResolution that the engine's side of the class held: a level of a
	/// tiled image, subsampled by its factor.
	/// </summary>
	public partial class TiledSubResolution
	{
		private TiledImage m_tiledImage;
		private int m_subsamplingFactor;
		private ICoordinates m_tileSize;

		internal TiledSubResolution(TiledImage tiledImage, int subsamplingFactor, ICoordinates tileSize)
		{
			Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			m_tiledImage = tiledImage;
			m_subsamplingFactor = subsamplingFactor;
			m_tileSize = tileSize;
			GC.KeepAlive(this);
		}

		public virtual IMultiResolutionImage MultiResolutionImage
		{
			get { return m_tiledImage; }
		}

		public virtual int SubsamplingFactor
		{
			get { return m_subsamplingFactor; }
		}

		public virtual ICoordinates Size
		{
			get
			{
				ICoordinates size = m_tiledImage.Size;
				// Integer division drops the remainder: a 1001 by 1001 image at factor 2 gives 500
				// by 500.
				return new Coordinates(size.X.Value / m_subsamplingFactor, size.Y.Value / m_subsamplingFactor, AxisEnum.XY);
			}
		}

		/// <summary>
		/// The bounds are given in pixels of this level.
		/// </summary>
		public virtual IImage GetImage(IBox bounds)
		{
			// The bounds are multiplied up into full-resolution pixels and sampled back down to
			// bounds.Size. At factor 4, (10, 10)-(20, 20) reads the full image's (40, 40)-(80,
			// 80).
			IBox region = new Box(
				new Coordinates(bounds.P1.X.Value * m_subsamplingFactor, bounds.P1.Y.Value * m_subsamplingFactor, AxisEnum.XY),
				new Coordinates(bounds.P2.X.Value * m_subsamplingFactor, bounds.P2.Y.Value * m_subsamplingFactor, AxisEnum.XY));
			return m_tiledImage.Sample(region, bounds.Size);
		}

		public virtual long TileCount
		{
			// The tile count and the tiles are those of the whole tiled image, the same at every
			// level.
			get { return m_tiledImage.TileCount; }
		}

		public virtual ICoordinates TileSize
		{
			get { return m_tileSize; }
		}

		public virtual ITile Tile(long index)
		{
			return m_tiledImage.Tile(index);
		}

		public virtual ITile[] IntersectingTiles(IBox box)
		{
			List<ITile> tiles = new List<ITile>();
			for (long i = 0; i < TileCount; i++)
			{
				ITile tile = Tile(i);
				// Each tile's full-resolution rectangle is divided into this level's pixels before
				// the overlap test. The comparisons are strict, so a tile that only touches the
				// box is left out. At factor 2, a tile at x 512 that is 256 wide spans 256 to 384.
				double x = tile.Location.X.Value / m_subsamplingFactor;
				double y = tile.Location.Y.Value / m_subsamplingFactor;
				double w = (double)tile.Size.X.Value / m_subsamplingFactor;
				double h = (double)tile.Size.Y.Value / m_subsamplingFactor;
				if (x < box.P2.X.Value && box.P1.X.Value < x + w && y < box.P2.Y.Value && box.P1.Y.Value < y + h)
				{
					tiles.Add(tile);
				}
			}
			return tiles.ToArray();
		}

		public virtual void Flush()
		{
		}
	}
}
