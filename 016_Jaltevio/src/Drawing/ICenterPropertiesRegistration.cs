/*
 * Conversion registration type for ICenterProperties; the class declares no members.
 */
using Jaltevio.Interop;
using Jaltevio.System.Template;

namespace Jaltevio.Drawing
{
	internal class ICenterPropertiesRegistration : IConversionRegistration
	{
	}
}
