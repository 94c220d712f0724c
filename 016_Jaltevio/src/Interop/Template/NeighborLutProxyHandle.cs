namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for the native neighbourhood table. It is created lazily by
	/// NeighborLut.ProxyHandle.
	/// </summary>
	internal class NeighborLutProxyHandle : SafeProxyHandle
	{
		public NeighborLutProxyHandle()
		{
		}
	}
}
