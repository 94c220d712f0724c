using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template;

/// <summary>
/// The handle type used for the error rate. It adds no behaviour to SafeProxyHandle.
/// </summary>
internal class ErrorRateProxy : SafeProxyHandle
{
	public ErrorRateProxy()
	{
	}
}
