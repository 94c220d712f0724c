/*
 * Lists .NET strings, with a Contains overload taking a one-byte caseSensitive flag, like
 * ILIStringCollection does for LIString.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    [DefaultMember("Item")]
    public interface IStringCollection : global::System.Collections.Generic.IList<global::System.String>
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Contains(global::System.String @string, [MarshalAs(UnmanagedType.U1)] global::System.Boolean caseSensitive);
    }
}
