/*
 * Registers, keyed by the managed IBitmapWriter interface type, a function pointer to
 * Module1.BitmapWriterToUnmanaged. That function turns an object into a native proxy pointer.
 */
namespace Jaltevio.Interop
{
    using global::System;

    internal class IBitmapWriterToUnmanagedRegistration : IConversionRegistration
    {
        public static unsafe void Register()
        {
            delegate*<object, global::Jaltevio_.Interop.IProxy*> toUnmanaged = &Module1.BitmapWriterToUnmanaged;
            Converter.Register(typeof(global::Jaltevio.Images.IO.IBitmapWriter), new IntPtr((void*)toUnmanaged));
        }

        public IBitmapWriterToUnmanagedRegistration()
        {
        }
    }
}
