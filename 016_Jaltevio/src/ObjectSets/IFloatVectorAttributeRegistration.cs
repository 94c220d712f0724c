/*
 * Maps three native vector-attribute type names onto one managed conversion function.
 */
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
    /// Registers Module1.ConvertFloatVectorAttribute three times, each under a different native
    /// type-name string: scalar float, 2D float vector and 3D float vector. All three names
    /// therefore convert through the same function.
    /// </summary>
    public static unsafe void Register()
    {
      IntPtr vector3DAddress;
      IntPtr vector2DAddress;
      // Takes the function's address as an unmanaged function pointer and stores it in an IntPtr
      // for Converter.Register.
      IntPtr floatAddress = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.ConvertFloatVectorAttribute);
      Converter.Register("Jaltevio_::ObjectSets::Template::CVectorAttribute<float>", floatAddress);
      vector2DAddress = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.ConvertFloatVectorAttribute);
      Converter.Register("Jaltevio_::ObjectSets::Template::CVectorAttribute<Jaltevio_::Geometry::TwoD::IVectorF>", vector2DAddress);
      vector3DAddress = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.ConvertFloatVectorAttribute);
      Converter.Register("Jaltevio_::ObjectSets::Template::CVectorAttribute<Jaltevio_::Geometry::ThreeD::IVectorF>", vector3DAddress);
    }
    
    public IFloatVectorAttributeRegistration() { }
  }
}
