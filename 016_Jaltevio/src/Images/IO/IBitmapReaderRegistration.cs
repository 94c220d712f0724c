/*
 * Registers one to-managed converter under six qualified native type names, so all of those reader
 * types share the same conversion. The converter is a function pointer to
 * Module1.BitmapReaderToManaged, passed as an IntPtr.
 */
namespace Jaltevio.Images.IO
{
    using global::Jaltevio.Interop;
    using global::System;

    using __BitmapReaderProxy = global::Jaltevio_.System.Template.NativeCell01;

    internal class IBitmapReaderRegistration : IConversionRegistration
    {
        public static unsafe void Register()
        {
            // Takes the function's address once, typed through the alias as taking a NativeCell01
            // pointer, and shares it across every registration below.
            delegate*<__BitmapReaderProxy*, object> toManaged = &Module1.BitmapReaderToManaged;
            IntPtr converter = new IntPtr((void*)toManaged);
            Converter.Register("Jaltevio_::Images::IO::IBitmapReader", converter);
            Converter.Register("Jaltevio_::Images::IO::CTiffReader", converter);
            Converter.Register("Jaltevio_::Images::IO::CDicomReader", converter);
            Converter.Register("Jaltevio_::GFL::Images::IO::CBitmapReader", converter);
            Converter.Register("Jaltevio_::GFL::Images::IO::CMultiPageBitmapReader", converter);
            Converter.Register("Jaltevio_::Images::IO::CVSIBitmapReader", converter);
        }

        public IBitmapReaderRegistration()
        {
        }
    }
}
