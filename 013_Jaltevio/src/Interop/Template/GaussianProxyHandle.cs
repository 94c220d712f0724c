namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for the Gaussian model's native proxy.
	/// </summary>
	internal class GaussianProxyHandle : SafeProxyHandle
	{
	}
}
