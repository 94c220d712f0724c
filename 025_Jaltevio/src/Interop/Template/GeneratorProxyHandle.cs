/*
 * SafeProxyHandle subtype with no members; ProxyContainerBase creates it as its handle.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
	internal class GeneratorProxyHandle : SafeProxyHandle
	{
	}
}
