/*
 * Opaque 8-byte native type marked NativeCppClass, received by pointer in the VolumeMS
 * constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.System.Template
{
   [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
   [global::System.Runtime.CompilerServices.NativeCppClass]
   internal struct NativeVolumeMerging
   {
      private global::System.Int64 dummyMember;

      /// <summary>
      /// Destroy forwards the instance pointer to Module1.btqy and does nothing on the managed
      /// side.
      /// </summary>
      public static unsafe void Destroy(NativeVolumeMerging *instance)
      {
         Module1.btqy(instance);
      }
   }
}
