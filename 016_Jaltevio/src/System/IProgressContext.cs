/*
 * Tracks progress: a uint Interval, a Rational Maximum and settable Value, 64-bit Elapsed, a
 * settable Cancelled flag, a Parent context of the same type, and a Progress event.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IProgressContext
    {
        global::System.UInt32 Interval { get; set; }

        Rational Maximum { get; }

        Rational Value { get; set; }

        global::System.Int64 Elapsed { get; }

        global::System.Boolean Cancelled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        IProgressContext Parent { get; }

        event global::System.EventHandler Progress;
    }
}
