using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed handle for classifier proxies.
	/// </summary>
	internal class ClassifierProxyHandle : SafeProxyHandle
	{
	}
}
