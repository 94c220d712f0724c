/*
 * Declares an internal IConversionRegistration type with no members of its own.
 */
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets
{

	internal class IObjectSetRegistration : IConversionRegistration
	{
		
	}
}
