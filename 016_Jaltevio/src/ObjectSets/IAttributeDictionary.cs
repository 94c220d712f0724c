/*
 * Holds the attributes of one object set keyed by LIString, with lookup and Contains accepting
 * either an LIString or a plain string name.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ObjectSets
{
    public interface IAttributeDictionary : IDictionary<LIString, IAttribute>
    {
        IAttribute this[LIString name] { get; }

        IAttribute this[global::System.String name] { get; }

        /// <summary>
        /// These overloads return the IAttribute for a data type and name; the third overload takes
        /// an existing attribute instead.
        /// </summary>
        IAttribute Add(global::System.Type type, global::System.String name);

        IAttribute Add(global::System.Type type, LIString name);

        IAttribute Add(IAttribute attribute);

        IObjectSet ObjectSet { get; }

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Contains(global::System.String name);

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Contains(LIString name);
    }
}
