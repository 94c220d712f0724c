/*
 * Declares an IConversionRegistration type with only an empty constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.System
{
  internal class IProgressContextRegistration : IConversionRegistration
  {
    public IProgressContextRegistration()
    {
    }
  }
}
