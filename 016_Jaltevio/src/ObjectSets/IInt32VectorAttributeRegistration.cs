using System;
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets
{
  /// <summary>
  /// <summary>
  /// Converter of <see cref="ObjectSets::Template::CVectorAttribute&lt;int&gt;"/> and <see cref="ObjectSets::IInt32Attribute"/>.
  /// </summary>
  /// </summary>
  internal class IInt32VectorAttributeRegistration
  : IConversionRegistration
  {
    /// <summary>
    /// Only the type is used for registration. It has no state of its own.
    /// </summary>
    public IInt32VectorAttributeRegistration() { }
  }
}
