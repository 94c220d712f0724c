/*
 * Registers Module1.bomm with Converter, keyed by the managed type IReader, as a function turning
 * an object into IProxy*.
 */
using System;

namespace Jaltevio.Interop
{
    internal class IReaderToUnmanagedRegistration : IConversionRegistration
    {
        public static unsafe void Register()
        {
            IntPtr pValue = new IntPtr((void*) (delegate*<object, Jaltevio_.Interop.IProxy*>) &Module1.bomm);
            Converter.Register(typeof(Jaltevio.IO.IReader), pValue);
        }
    }
}
