using Jaltevio.Interop;
using System.Runtime.Versioning;

namespace Jaltevio.Interop.Template;

/// <summary>
/// Handle type that holds the dictionary's native proxy.
/// </summary>
internal class DictionaryProxyHandle : SafeProxyHandle
{
	public DictionaryProxyHandle()
	{
	}
}
