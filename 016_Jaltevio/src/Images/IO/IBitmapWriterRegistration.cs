/*
 * Registers one to-managed converter under four qualified native type names, so all of those
 * writer types share the same conversion. The converter is a function pointer to
 * Module1.BitmapWriterToManaged, wrapped as an IntPtr.
 */
namespace Jaltevio.Images.IO
{
    using global::Jaltevio.Interop;
    using global::System;

    using __BitmapWriterProxy = global::Jaltevio_.System.Template.NativeCell01;

    internal class IBitmapWriterRegistration : IConversionRegistration
    {
        public static unsafe void Register()
        {
            // Takes the address once and reuses it for each name below.
            delegate*<__BitmapWriterProxy*, object> toManaged = &Module1.BitmapWriterToManaged;
            IntPtr converter = new IntPtr((void*)toManaged);
            Converter.Register("Jaltevio_::Images::IO::IBitmapWriter", converter);
            Converter.Register("Jaltevio_::Images::IO::CTIFFWriter", converter);
            Converter.Register("Jaltevio_::Images::IO::CDicomWriter", converter);
            Converter.Register("Jaltevio_::GFL::Images::IO::CBitmapWriter", converter);
        }

        public IBitmapWriterRegistration()
        {
        }
    }
}
