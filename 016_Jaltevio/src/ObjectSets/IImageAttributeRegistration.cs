/*
 * Declares an empty conversion registration type with only a constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets
{
  internal class IImageAttributeRegistration
  : IConversionRegistration
  {
    public IImageAttributeRegistration() { }
  }
}
