namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Distinct handle type so the Measurement proxy can be typed separately from other proxies.
	/// </summary>
	internal class MeasurementProxyHandle : SafeProxyHandle
	{
		public MeasurementProxyHandle()
		{
		}
	}
}
