/*
 * Registers four native image-to-screen map class names with Converter. Each name is paired with
 * the address of a Module1 function that takes a native object pointer and returns a managed
 * wrapper object.
 */
using System;

using Jaltevio.Windows;
using Jaltevio.Interop;
using Jaltevio_.System.Template;

namespace Jaltevio.Images {
  internal class IImageToScreenMapRegistration : IConversionRegistration {
    public static unsafe void Register() {
      // The static method's address is taken as a function pointer and stored in an IntPtr, so
      // Converter receives a raw address rather than a delegate.
      IntPtr linear = new IntPtr((void*)(delegate*<NativeCell01*, object>)&Module1.WrapLinearImageToScreenMap);
      Converter.Register("Jaltevio_::Images::CLinearImageToScreenMap", linear);
      IntPtr log = new IntPtr((void*)(delegate*<NativeCell01*, object>)&Module1.WrapLogImageToScreenMap);
      Converter.Register("Jaltevio_::Images::CLogImageToScreenMap", log);
      IntPtr gamma = new IntPtr((void*)(delegate*<NativeCell01*, object>)&Module1.WrapGammaImageToScreenMap);
      Converter.Register("Jaltevio_::Images::CGammaImageToScreenMap", gamma);
      IntPtr modulo = new IntPtr((void*)(delegate*<NativeCell01*, object>)&Module1.WrapModuloImageToScreenMap);
      Converter.Register("Jaltevio_::Images::CModuloImageToScreenMap", modulo);
    }
  }
}
