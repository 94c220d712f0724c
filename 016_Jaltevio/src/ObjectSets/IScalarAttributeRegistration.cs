/*
 * Declares another internal IConversionRegistration type that adds no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets
{
	internal class IScalarAttributeRegistration : IConversionRegistration
	{

	}
}
