namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for native resize event data. It is created lazily by
	/// ResizeEventArgs.ProxyHandle.
	/// </summary>
	internal class ResizeEventArgsProxyHandle : SafeProxyHandle
	{
		public ResizeEventArgsProxyHandle()
		{
		}
	}
}
