/*
 * Lists rules and applies them with Apply, which takes arguments as an object array and returns a
 * Boolean. Errors come back as int and string pairs through a ref array.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.System.Functions.Rules;

namespace Jaltevio.System.Functions.Rules
{
    [DefaultMember("Item")]
    public interface IRuleCollection : global::System.Collections.Generic.IList<IRule>
    {
        /// <summary>
        /// The checkAll flag is passed as one byte; the two-argument overload below has no flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Apply(global::System.Object[] args, ref Jaltevio.System.Collections.Generic.Pair<global::System.Int32, global::System.String>[] errors, [MarshalAs(UnmanagedType.U1)] global::System.Boolean checkAll);

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Apply(global::System.Object[] args, ref Jaltevio.System.Collections.Generic.Pair<global::System.Int32, global::System.String>[] errors);
    }
}
