/*
 * Describes a memory block: its native address as IntPtr, a settable 64-bit Size, an IsOwner flag,
 * and a PreserveContentOnResize flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
    public interface IMemory
    {
        global::System.IntPtr Address { get; }

        global::System.Int64 Size { get; set; }

        global::System.Boolean IsOwner { [return: MarshalAs(UnmanagedType.U1)] get; }

        global::System.Boolean PreserveContentOnResize { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
