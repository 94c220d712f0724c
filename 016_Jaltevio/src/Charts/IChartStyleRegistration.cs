/*
 * Declares an empty internal class implementing IConversionRegistration, with no members of its
 * own.
 */
using Jaltevio.Charts;
using Jaltevio.Interop;

namespace Jaltevio.Charts
{
  internal class IChartStyleRegistration
    : IConversionRegistration
  {}
}
