namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for the native neighbourhood graph. It is created lazily by
	/// NgbGraph.ProxyHandle.
	/// </summary>
	internal class NeighborGraphProxyHandle : SafeProxyHandle
	{
		public NeighborGraphProxyHandle()
		{
		}
	}
}
