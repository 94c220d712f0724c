/*
 * Defines a registration class whose body and empty constructor add no code.
 */
using Jaltevio.Interop;


namespace Jaltevio.Geometry
{
  internal class ICoordinatesFCollectionRegistration : IConversionRegistration
  {
    public ICoordinatesFCollectionRegistration()
    {
    }
  }
}
