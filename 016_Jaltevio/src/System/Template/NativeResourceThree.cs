/*
 * Eight-byte sequential struct holding one long, marked as a native C++ type; Destroy passes the
 * given struct pointer straight to Module1.bqcy.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeResourceThree
    {
        private long pointer;

        [SpecialName]
        public static unsafe void Destroy(NativeResourceThree* resource)
        {
            Module1.bqcy(resource);
        }
    }
}
