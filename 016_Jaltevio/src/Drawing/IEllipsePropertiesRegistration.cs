/*
 * Conversion registration type for IEllipseProperties; the class declares no members.
 */
using Jaltevio.Interop;
using Jaltevio.System.Template;

namespace Jaltevio.Drawing
{
	internal class IEllipsePropertiesRegistration : IConversionRegistration
	{
	}
}
