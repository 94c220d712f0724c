/*
 * Describes an attribute of an object set: its owner, LIString name, .NET data type, read-only,
 * sortable and text flags, and nested sub-attributes under a parent. It inherits extended
 * properties.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    public interface IAttribute : IExtendedPropertiesContainer
    {
        IObjectSet ObjectSet { get; }

        LIString Name { get; set; }

        global::System.Type DataType { get; }

        global::System.Boolean ReadOnly { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        global::System.Boolean IsSortable { [return: MarshalAs(UnmanagedType.U1)] get; }

        global::System.Boolean IsTextConvertible { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// This indexer gives untyped access per object Key; typed subinterfaces such as
        /// IScalarAttribute add GetValue and SetValue for one value type.
        /// </summary>
        global::System.Object this[Key key] { get; set; }

        IAttributeDictionary SubAttributes { get; }

        IAttribute Parent { get; }
    }
}
