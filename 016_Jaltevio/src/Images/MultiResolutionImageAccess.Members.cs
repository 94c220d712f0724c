using System;
using Jaltevio.Geometry;

namespace Jaltevio.Images
{
	/// <summary>
	/// The members of MultiResolutionImageAccess that the engine's side of the class held: the
	/// region accessed and its image, made whole at once.
	/// </summary>
	public partial class MultiResolutionImageAccess
	{
		private IBox m_region;
		private IImage m_image;
		private int m_interval;

		internal MultiResolutionImageAccess(IBox region, IImage image)
		{
			Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
			m_region = region;
			m_image = image;
			GC.KeepAlive(this);
		}

		public virtual IBox Region
		{
			get { return m_region; }
		}

		public virtual IImage Image
		{
			get { return m_image; }
		}

		public virtual bool IsFinalImage
		{
			get { return true; }
		}

		public virtual int Interval
		{
			get { return m_interval; }
			set { m_interval = value; }
		}

		public virtual void Cancel()
		{
		}
	}
}
