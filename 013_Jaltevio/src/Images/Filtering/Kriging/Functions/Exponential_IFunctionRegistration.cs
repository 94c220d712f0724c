/*
 * Declares an empty internal class implementing IConversionRegistration, with no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	internal class Exponential_IFunctionRegistration : IConversionRegistration
	{
	}
}
