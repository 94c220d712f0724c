/*
 * Adds to IList<T> a read-only AllowMultipleInsertion flag and a settable MinimizeEvents flag;
 * DefaultMember names the indexer Item.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Collections.Generic
{
    [DefaultMember("Item")]
    public interface ICollection<T> : global::System.Collections.Generic.IList<T>
    {
        global::System.Boolean AllowMultipleInsertion { [return: MarshalAs(UnmanagedType.U1)] get; }

        global::System.Boolean MinimizeEvents { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
