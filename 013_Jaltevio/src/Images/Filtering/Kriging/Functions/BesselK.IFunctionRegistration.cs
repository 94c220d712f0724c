/*
 * Empty IConversionRegistration type with only a parameterless constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
  internal class BesselK_IFunctionRegistration : IConversionRegistration
  {
    public BesselK_IFunctionRegistration() { }
  }
}
