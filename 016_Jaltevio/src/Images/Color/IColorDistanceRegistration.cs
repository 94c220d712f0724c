/*
 * Registers a factory, a function pointer to Module1.bhkq taking a native pointer and returning an
 * object, with Converter under a native type-name key.
 */
using System;
using Jaltevio.Interop;

namespace Jaltevio.Images.Color
{
    internal unsafe class IColorDistanceRegistration : IConversionRegistration
    {
        public static unsafe void Register()
        {
            IntPtr factory = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.bhkq);

            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::Color::IColorDistance", factory);
        }
    }
}
