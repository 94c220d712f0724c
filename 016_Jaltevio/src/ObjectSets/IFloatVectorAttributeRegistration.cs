using System;
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets
{
  /// <summary>
  /// <summary>
  /// Converter of <see cref="ObjectSets::Template::CVectorAttribute&lt;float&gt;"/> and <see cref="ObjectSets::IFloatAttribute"/>.
  /// </summary>
  /// </summary>
  internal class IFloatVectorAttributeRegistration
  : IConversionRegistration
  {
    
    /// <summary>
    /// Maps three native vector attribute type names to the same conversion function. Each name
    /// must match the native type string exactly, or that type gets no managed wrapper.
    /// </summary>
    public static unsafe void Register()
    {
      IntPtr address;
      IntPtr address2;
      // A raw function pointer is passed as an address. The target takes a native cell pointer and
      // returns the managed object.
      IntPtr address3 = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.ConvertFloatVectorAttribute);
      Converter.Register("Jaltevio_::ObjectSets::Template::CVectorAttribute<float>", address3);
      address2 = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.ConvertFloatVectorAttribute);
      Converter.Register("Jaltevio_::ObjectSets::Template::CVectorAttribute<Jaltevio_::Geometry::TwoD::IVectorF>", address2);
      address = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.ConvertFloatVectorAttribute);
      Converter.Register("Jaltevio_::ObjectSets::Template::CVectorAttribute<Jaltevio_::Geometry::ThreeD::IVectorF>", address);
    }
    
    /// <summary>
    /// Only the type is used for registration. Registration itself happens in the static Register
    /// method.
    /// </summary>
    public IFloatVectorAttributeRegistration() { }
  }
}
