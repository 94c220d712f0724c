/*
 * Conversion registration type for IContourFinder; the class declares no members.
 */
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.System.Template;

namespace Jaltevio.Geometry.TwoD
{
	internal class IContourFinderRegistration : IConversionRegistration
	{
	}
}
