/*
 * Registers Module1.bonm with Converter under the native name "Jaltevio_::IO::IWriter", as a
 * function pointer taking NativeCell01* and returning object.
 */
using System;
using Jaltevio.Interop;
using Jaltevio_.System.Template;

namespace Jaltevio.IO
{
    internal class IWriterRegistration : IConversionRegistration
    {
        public unsafe static void Register()
        {
            IntPtr pValue = new IntPtr((void*) (delegate*<NativeCell01*, object>) &Module1.bonm);
            Jaltevio.Interop.Converter.Register("Jaltevio_::IO::IWriter", pValue);
        }
    }
}
