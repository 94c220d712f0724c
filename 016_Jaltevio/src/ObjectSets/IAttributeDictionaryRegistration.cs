using System;
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets
{
  /// <summary>
  /// <summary>
  /// Converter of AttributeDictionary and IAttributeDictionary.
  /// </summary>
  /// </summary>
  internal class IAttributeDictionaryRegistration
  : IConversionRegistration
  {
    /// <summary>
    /// Only the type is used for registration. It has no state of its own.
    /// </summary>
    public IAttributeDictionaryRegistration() { }
  }
}
