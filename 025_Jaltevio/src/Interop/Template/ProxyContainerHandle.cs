/*
 * A SafeProxyHandle subtype adding only a public parameterless constructor, no typed accessor.
 */
using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template;

internal class ProxyContainerHandle : SafeProxyHandle
{
	public ProxyContainerHandle()
	{
	}
}
