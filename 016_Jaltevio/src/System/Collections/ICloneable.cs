/*
 * Adds to System.ICloneable a Clone overload taking a cloneItems flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Collections
{
    public interface ICloneable : global::System.ICloneable
    {
        global::System.Object Clone([MarshalAs(UnmanagedType.U1)] global::System.Boolean cloneItems);
    }
}
