/*
 * Lists LIStrings, with a Contains overload whose caseSensitive flag is passed as a one-byte
 * Boolean.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    [DefaultMember("Item")]
    public interface ILIStringCollection : global::System.Collections.Generic.IList<LIString>
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Contains(LIString @string, [MarshalAs(UnmanagedType.U1)] global::System.Boolean caseSensitive);
    }
}
