namespace Jaltevio.Interop.Template;

/// <summary>
/// The handle type used for balanced mean squared error. It adds no behaviour to SafeProxyHandle.
/// </summary>
internal class BalancedMeanSquareErrorProxy : SafeProxyHandle
{
	public BalancedMeanSquareErrorProxy()
	{
	}
}
