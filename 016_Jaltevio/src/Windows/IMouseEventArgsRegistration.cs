/*
 * Registers mouse event argument conversion with the interop Converter: Register first hands over
 * a factory keyed by the native type name, then a to-managed and to-unmanaged converter pair
 * linking that native name to the managed type name.
 */
namespace Jaltevio.Windows
{
    using global::System;
    using Jaltevio.Interop;
    internal class IMouseEventArgsRegistration: IConversionRegistration
    {
        public static unsafe void Register()
        {
            nint toManaged, toUnmanaged;
            // Casting the managed function pointer to nint drops its signature, so the delegate*
            // type written here is the only record of it.
            nint item = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)(&Module1.CreateMouseEventArgs));
            Jaltevio.Interop.Converter.Register("Jaltevio_::Windows::CMouseEventArgs", item);
            toUnmanaged = new IntPtr((void*)(delegate*<Jaltevio_.System.Any*, object, Jaltevio_.System.Any*>)(&Module1.MouseEventArgsToUnmanaged));
            toManaged = new IntPtr((void*)(delegate*<Jaltevio_.System.Any*, object>)(&Module1.MouseEventArgsToManaged));
            // This call and the factory registration use the same native type name string, which
            // ties the two registrations together.
            Jaltevio.Interop.Converter.Register("Jaltevio_::Windows::CMouseEventArgs", "Jaltevio.Windows.MouseEventArgs", toManaged, toUnmanaged);
        }

        public IMouseEventArgsRegistration()
        {
        }
    }
}
