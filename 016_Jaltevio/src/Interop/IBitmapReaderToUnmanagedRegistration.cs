/*
 * Registers, keyed by the managed IBitmapReader interface type, a function pointer to
 * Module1.BitmapReaderToUnmanaged. That function turns an object into a native proxy pointer.
 */
namespace Jaltevio.Interop
{
    using global::System;

    internal class IBitmapReaderToUnmanagedRegistration : IConversionRegistration
    {
        public static unsafe void Register()
        {
            delegate*<object, global::Jaltevio_.Interop.IProxy*> toUnmanaged = &Module1.BitmapReaderToUnmanaged;
            Converter.Register(typeof(global::Jaltevio.Images.IO.IBitmapReader), new IntPtr((void*)toUnmanaged));
        }

        public IBitmapReaderToUnmanagedRegistration()
        {
        }
    }
}
