/*
 * Registers with Converter, under the IUndoableAction type, a function pointer to the static
 * Module1.bmua, which takes an object and returns a native IProxy pointer.
 */
using System;

namespace Jaltevio.Interop
{
    /// <summary>
    /// Registration to support proxy conversion
    /// </summary>
    internal class IUndoableActionToUnmanagedRegistration : IConversionRegistration
    {
        static unsafe public void Register()
        {
            delegate*<object, Jaltevio_.Interop.IProxy*> converter = &Module1.bmua;
            IntPtr fp = new IntPtr((void*)converter);
            Jaltevio.Interop.Converter.Register(typeof(Jaltevio.System.IUndoableAction), fp);
        }
    }
}
