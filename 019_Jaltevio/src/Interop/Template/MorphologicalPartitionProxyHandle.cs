/*
 * Typed handle for the morphological partition proxy; Proxy casts the stored Handle to a
 * TemplateBlockC pointer without any check.
 */
namespace Jaltevio.Interop.Template
{
////////////////////////////////////////////////////////////////////////////////
	internal class MorphologicalPartitionProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.TemplateBlockC* Proxy() { return (global::Jaltevio.Interop.Template.TemplateBlockC*)Handle; }
	} // MorphologicalPartitionProxyHandle
} // namespace Jaltevio.Interop.Template
