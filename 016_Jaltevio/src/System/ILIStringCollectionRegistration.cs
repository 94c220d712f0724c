/*
 * Declares an IConversionRegistration type whose only member is an empty parameterless
 * constructor.
 */
using Jaltevio.Interop;
using Jaltevio.System.Collections;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Xml;

namespace Jaltevio.System
{
  internal class ILIStringCollectionRegistration : IConversionRegistration
  {
    public ILIStringCollectionRegistration()
    {
    }
  }
}
