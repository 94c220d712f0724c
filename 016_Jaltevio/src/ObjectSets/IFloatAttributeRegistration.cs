using System;
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets
{
  /// <summary>
  /// <summary>
  /// Converter of <see cref="ObjectSets::Template::CVectorAttribute&lt;float&gt;"/> and <see cref="ObjectSets::IFloatAttribute"/>.
  /// </summary>
  /// </summary>
  internal class IFloatAttributeRegistration
  : IConversionRegistration
  {
    /// <summary>
    /// Only the type is used for registration. It has no state of its own.
    /// </summary>
    public IFloatAttributeRegistration() { }
  }
}
