/*
 * An opaque 8-byte sequential struct holding a single long. Destroy passes the given pointer to
 * Module1.breq and does nothing else.
 */
namespace Jaltevio.System.Template
{
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=8/*bytes*/)]
  [global::System.Runtime.CompilerServices.NativeCppClass]
  internal unsafe struct NativeSlotF
  {
    private long m_storage;

    public static unsafe void Destroy(NativeSlotF* slot)
    {
      Module1.breq(slot);
      return;
    }
  }
}
