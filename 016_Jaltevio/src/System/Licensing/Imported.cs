/*
 * Declares the Win32 GetVersionEx from kernel32.dll. It fills an OSVERSIONINFOEX structure passed
 * by reference and returns a Boolean telling whether the call succeeded.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Licensing
{
    static class Imported
    {
        [DllImport("kernel32.dll", EntryPoint = "GetVersionEx")]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        public static extern bool GetVersionEx(ref OSVersionInfo.OSVERSIONINFOEX osVersionInfo);
    }
}
