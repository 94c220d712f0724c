/*
 * Opaque native type marked NativeCppClass, with declared Size 1 and a single IntPtr field,
 * received by pointer in the StandardInteractor constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.System.Template
{
   [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
   [global::System.Runtime.CompilerServices.NativeCppClass]
   internal struct NativeHandle11
   {
      private global::System.IntPtr dummyMember;
   }
}
