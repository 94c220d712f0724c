/*
 * Extended property for a device control: read-only Features from DeviceControlFeaturesEnum, a
 * settable State from DeviceControlStateEnum, and an Enabled flag.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IDeviceControl : IExtendedProperty
    {
        DeviceControlFeaturesEnum Features { get; }

        DeviceControlStateEnum State { get; set; }

        global::System.Boolean Enabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
