namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Distinct handle type for the collection proxy.
	/// </summary>
	internal class MeasurementCollectionProxyHandle : SafeProxyHandle
	{
		public MeasurementCollectionProxyHandle()
		{
		}
	}
}
