using System;
using Jaltevio.Geometry;

namespace Jaltevio.Images
{
	/// <summary>
	/// The members of MultiResolutionImageAccessProperties that the engine's side of the class
	/// held: the region to access and the size to give it.
	/// </summary>
	public partial class MultiResolutionImageAccessProperties
	{
		private IBox m_region;
		private ICoordinates m_size;
		private bool m_generateIntermediateImages;
		private int m_interval;
		private bool m_useThread;

		public MultiResolutionImageAccessProperties(IBox region, ICoordinates size)
		{
			Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			m_region = region;
			m_size = size;
			GC.KeepAlive(this);
		}

		public MultiResolutionImageAccessProperties(IBox region, ICoordinates size, bool generateIntermediateImages, int interval, bool useThread)
			: this(region, size)
		{
			m_generateIntermediateImages = generateIntermediateImages;
			m_interval = interval;
			m_useThread = useThread;
		}

		public virtual IBox Region
		{
			get { return m_region; }
		}

		public virtual ICoordinates Size
		{
			get { return m_size; }
		}

		public virtual bool GenerateIntermediateImages
		{
			get { return m_generateIntermediateImages; }
		}

		public virtual int Interval
		{
			get { return m_interval; }
		}

		public virtual bool UseThread
		{
			get { return m_useThread; }
		}
	}
}
