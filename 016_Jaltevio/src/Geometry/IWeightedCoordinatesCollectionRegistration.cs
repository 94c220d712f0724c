/*
 * Declares an internal conversion registration class whose only member is an empty parameterless
 * constructor, and it keeps no state.
 */
using Jaltevio.Interop;
using Jaltevio_.System.Template;
using System.Runtime.CompilerServices;
using Jaltevio.Interop.Template;

namespace Jaltevio.Geometry
{
	internal class IWeightedCoordinatesCollectionRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public IWeightedCoordinatesCollectionRegistration()
		{
		}
	}
}
