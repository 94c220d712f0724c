/*
 * Eight-byte struct matching a native layout through one long field; Destroy forwards its pointer
 * argument to Module1.bqng.
 */
namespace Jaltevio.System.Template;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Text;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
unsafe struct NativeHandleE
{
    private long storage;

    public static void Destroy(NativeHandleE* handle)
    {
        Module1.bqng(handle);
    }
}
