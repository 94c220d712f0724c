namespace Jaltevio.Interop.Template
{
////////////////////////////////////////////////////////////////////////////////
	internal class RegionGrowingProxyHandle : SafeProxyHandle
	{
	} // RegionGrowingProxyHandle
} // namespace Jaltevio.Interop.Template
