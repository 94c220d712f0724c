/*
 * Typed handle whose Proxy reinterprets the stored Handle as a TemplateBlockD pointer, with no
 * check on its value.
 */
namespace Jaltevio.Interop.Template
{
////////////////////////////////////////////////////////////////////////////////
	internal class RegionGrowingProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.TemplateBlockD* Proxy() { return (global::Jaltevio.Interop.Template.TemplateBlockD*)Handle; }
	} // RegionGrowingProxyHandle
} // namespace Jaltevio.Interop.Template
