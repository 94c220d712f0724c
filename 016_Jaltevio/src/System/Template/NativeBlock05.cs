/*
 * Opaque 8-byte native type marked NativeCppClass, received by pointer in the VolumeViewer
 * constructor; it has no Destroy method.
 */
using Jaltevio.Interop;

namespace Jaltevio.System.Template
{
   [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
   [global::System.Runtime.CompilerServices.NativeCppClass]
   internal struct NativeBlock05
   {
      private global::System.Int64 dummyMember;
   }
}
