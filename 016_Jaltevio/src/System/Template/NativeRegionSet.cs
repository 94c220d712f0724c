/*
 * Opaque 8-byte native type marked NativeCppClass, with one Int64 field that holds its declared
 * size.
 */
using Jaltevio.Interop;

namespace Jaltevio.System.Template
{
   [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
   [global::System.Runtime.CompilerServices.NativeCppClass]
   internal struct NativeRegionSet
   {
      private global::System.Int64 dummyMember;

      /// <summary>
      /// Destroy forwards the instance pointer to Module1.btqw and does nothing on the managed
      /// side.
      /// </summary>
      public static unsafe void Destroy(NativeRegionSet *instance)
      {
         Module1.btqw(instance);
      }
   }
}
