using Jaltevio.Interop;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Provides methods to register an instance of <see cref="Jaltevio.Interop.IConversionRegistration" /> for <see cref="IMeasurerCollection" />.
	/// </summary>
	internal class IMeasurerCollectionRegistration : IConversionRegistration
	{
		
	}
}
