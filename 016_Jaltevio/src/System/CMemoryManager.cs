/*
 * Opaque 128-byte, sequential-layout value type for a native C++ class; managed code sees none of
 * its fields.
 */
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    [global::System.Runtime.CompilerServices.NativeCppClass]
    struct CMemoryManager
    { 
    }
}
