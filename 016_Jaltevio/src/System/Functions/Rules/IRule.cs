/*
 * Declares a rule applied to an argument array; it returns a bool and reports errors as int–string
 * pairs through a ref array.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Functions.Rules
{
    public interface IRule
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Apply(global::System.Object[] args, ref Jaltevio.System.Collections.Generic.Pair<global::System.Int32, global::System.String>[] errors);
    }
}
