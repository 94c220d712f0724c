/*
 * Declares an internal IConversionRegistration type whose only member is an empty public
 * constructor.
 */
using System.ComponentModel.Design;
using Jaltevio.Interop;

namespace Jaltevio.Geometry
{
    internal class ICoordinatesCollectionRegistration : IConversionRegistration
    {
        public ICoordinatesCollectionRegistration()
        {}
    }
}
