/*
 * Gives implementers a settable SuspendUpdate flag, marshalled as a single byte.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface ISuspendUpdate
    {
        global::System.Boolean SuspendUpdate { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
