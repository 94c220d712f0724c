/*
 * Delegate signature for an IsWow64Process-style native call, returning a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Licensing
{
    [return: MarshalAs(UnmanagedType.U1)]
    delegate bool IsWow64ProcessDelegate([In] IntPtr handle, [Out] out bool isWow64Process);

}
