/*
 * Declares two registration types that derive from IConversionRegistration and add no members.
 */
using Jaltevio.Math;
using Jaltevio.Interop;
namespace Jaltevio.Measurements
{
  internal class IResolutionCollectionRegistration : IConversionRegistration
  {
  }

  internal class IScatterData2DRegistration : IConversionRegistration
  {
  }
}
