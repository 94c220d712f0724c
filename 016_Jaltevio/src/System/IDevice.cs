/*
 * Describes a device by name, driver name, unique ID string and int index, with its collection of
 * facets.
 */
using System;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IDevice
    {
        LIString Name { get; set; }

        LIString DriverName { get; set; }

        global::System.String UniqueID { get; set; }

        global::System.Int32 Index { get; set; }

        IDeviceFacetCollection Facets { get; }
    }
}
