/*
 * One facet of a device, with a settable Open flag and a reference back to its IDevice.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IDeviceFacet
    {
        global::System.Boolean Open { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        IDevice Device { get; }
    }
}
