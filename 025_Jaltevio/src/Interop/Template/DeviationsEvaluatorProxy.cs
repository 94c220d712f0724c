using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template;

/// <summary>
/// The handle type used for the deviation evaluator. It adds no behaviour to SafeProxyHandle.
/// </summary>
internal class DeviationsEvaluatorProxy : SafeProxyHandle
{
	public DeviationsEvaluatorProxy()
	{
	}
}
