using Jaltevio.ObjectSets;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Adds nothing to SafeProxyHandle. It is the concrete handle type that ObjectDictionary stores
	/// its native proxy in.
	/// </summary>
	internal class TemplateProxyHandle4 : SafeProxyHandle
	{
		public TemplateProxyHandle4()
		{
		}
	}
}
