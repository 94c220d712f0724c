/*
 * Base for the array-valued attributes IInt32VectorAttribute and IFloatVectorAttribute, adding a
 * read-only IsFixedLength flag.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IVectorAttribute : IAttribute
    {
        global::System.Boolean IsFixedLength { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
}
