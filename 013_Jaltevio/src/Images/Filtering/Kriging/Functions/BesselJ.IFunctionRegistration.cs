/*
 * Empty IConversionRegistration type with only a parameterless constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
  internal class BesselJ_IFunctionRegistration : IConversionRegistration
  {
    public BesselJ_IFunctionRegistration() { }
  }
}
