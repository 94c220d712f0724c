namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for the native rotation. It is created lazily by Rotation.ProxyHandle.
	/// </summary>
	internal class RotationProxyHandle : SafeProxyHandle
	{
		public RotationProxyHandle()
		{
		}
	}
}
