/*
 * Declares a conversion registration type with no members of its own.
 */
using Jaltevio.Interop;
namespace Jaltevio.System
{
	internal class IDeviceControlDictionaryRegistration : IConversionRegistration
	{
	}

}
