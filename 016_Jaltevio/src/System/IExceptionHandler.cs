/*
 * HandleException returns a Boolean for an exception; GetException returns an Exception for a
 * given one, and GetExceptionMessage returns a string.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
    public interface IExceptionHandler
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean HandleException(global::System.Exception exception);

        global::System.Exception GetException(global::System.Exception exception);

        global::System.String GetExceptionMessage(global::System.Exception exception);
    }
}
