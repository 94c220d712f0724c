/*
 * Safe proxy handle whose stored Handle value Proxy reads back as a PageChunk pointer.
 */
using Jaltevio.ObjectSets;

namespace Jaltevio.Interop.Template
{
	internal class TemplateProxyHandle4 : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.PageChunk* Proxy() { return (global::Jaltevio.Interop.Template.PageChunk*)Handle; }
		public TemplateProxyHandle4()
		{
		}
	}
}
