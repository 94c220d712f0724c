/*
 * Declares Gaussian_IFunctionRegistration, an empty internal IConversionRegistration
 * implementation with no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	internal class Gaussian_IFunctionRegistration : IConversionRegistration
	{
	}
}
