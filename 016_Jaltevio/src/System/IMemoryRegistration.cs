using Jaltevio.Interop;
using Jaltevio.System.Design;
using System.ComponentModel.Design.Serialization;

namespace Jaltevio.System
{
  /// <summary>
  /// Conversion registration entry for the memory interface.
  /// </summary>
  internal class IMemoryRegistration : IConversionRegistration
  {
    public IMemoryRegistration()
    {
    }
  }
}
