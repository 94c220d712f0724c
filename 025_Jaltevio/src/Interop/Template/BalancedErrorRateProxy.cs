namespace Jaltevio.Interop.Template;

/// <summary>
/// The handle type used for the balanced error rate. It adds no behaviour to SafeProxyHandle.
/// </summary>
internal class BalancedErrorRateProxy : SafeProxyHandle
{
	public BalancedErrorRateProxy()
	{
	}
}
