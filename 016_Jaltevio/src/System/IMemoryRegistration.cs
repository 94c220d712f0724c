/*
 * Declares an IConversionRegistration type with only an empty constructor.
 */
using Jaltevio.Interop;
using System.ComponentModel.Design.Serialization;

namespace Jaltevio.System
{
  internal class IMemoryRegistration : IConversionRegistration
  {
    public IMemoryRegistration()
    {
    }
  }
}
