namespace Jaltevio.Interop.Template
{
////////////////////////////////////////////////////////////////////////////////
	internal class MorphologicalPartitionProxyHandle : SafeProxyHandle
	{
	} // MorphologicalPartitionProxyHandle
} // namespace Jaltevio.Interop.Template
