/*
 * Numeric extended property: ScalarValue as double, an IsInteger flag, a settable IRangeD Range
 * and a settable double Increment.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Math;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IScalarExtendedProperty : IExtendedProperty
    {
        global::System.Double ScalarValue { get; }

        global::System.Boolean IsInteger { [return: MarshalAs(UnmanagedType.U1)] get; }

        IRangeD Range { get; set; }

        global::System.Double Increment { get; set; }
    }
}
