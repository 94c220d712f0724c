using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed handle for the feature-selector proxy.
	/// </summary>
	internal class FeatureSelectorProxyHandle : SafeProxyHandle
	{
	}
}
