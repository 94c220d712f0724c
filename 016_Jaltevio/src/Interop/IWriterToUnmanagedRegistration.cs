/*
 * Registers Module1.bonn with Converter, keyed by the managed type IWriter, as a function turning
 * an object into IProxy*.
 */
using System;

namespace Jaltevio.Interop
{
    internal class IWriterToUnmanagedRegistration : IConversionRegistration
    {
        public static unsafe void Register()
        {
            IntPtr pValue = new IntPtr((void*) (delegate*<object, Jaltevio_.Interop.IProxy*>) &Module1.bonn);
            Converter.Register(typeof(Jaltevio.IO.IWriter), pValue);
        }
    }
}
