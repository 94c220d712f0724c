/*
 * Static P/Invoke entry points into a native Jaltevio.dll, called with the cdecl convention,
 * exposing a dummy call plus expiration-date and usage-restriction queries.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Jaltevio.System.Licensing
{
    public static class ImportedFunc
    {
        /// <summary>
        /// Passes and returns a plain int, so no string or reference marshalling applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DllImport("Jaltevio.dll", CharSet = CharSet.None, CallingConvention = CallingConvention.Cdecl)]
        public static extern int _Dummy(int i);

        /// <summary>
        /// Year, month and day come back through the ref arguments, so C# requires them assigned
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DllImport("Jaltevio.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetExpirationDate(ref int year, ref int month, ref int day);

        /// <summary>
        /// The StringBuilder is marshalled as a Unicode buffer for the native side to write into,
        /// and its capacity bounds the text returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DllImport("Jaltevio.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetUsageRestrictionData1(StringBuilder str);

    }
}
