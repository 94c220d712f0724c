/*
 * Proxy() reads the inherited Handle as a NativeBufferG pointer; nothing is converted or checked,
 * so a null Handle gives null.
 */
using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template;

internal class DeviationsEvaluatorProxy : SafeProxyHandle
{
	internal unsafe global::Jaltevio.Interop.Template.NativeBufferG* Proxy() { return (global::Jaltevio.Interop.Template.NativeBufferG*)Handle; }
	public DeviationsEvaluatorProxy()
	{
	}
}
