/*
 * An empty subclass of IConversionRegistration that adds only a public parameterless constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.Measurements
{
	internal class IMeasurementCollectionRegistration : IConversionRegistration
	{
		public IMeasurementCollectionRegistration()
		{
		}
	}
}
