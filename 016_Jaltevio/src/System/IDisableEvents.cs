/*
 * Gives implementers a settable DisableEvents flag, marshalled as one byte.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IDisableEvents
    {
        global::System.Boolean DisableEvents { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
