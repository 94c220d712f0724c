namespace Jaltevio.Interop.Template;

/// <summary>
/// The handle type used for mean squared error. It adds no behaviour to SafeProxyHandle.
/// </summary>
internal class MeanSquareErrorProxy : SafeProxyHandle
{
	public MeanSquareErrorProxy()
	{
	}
}
