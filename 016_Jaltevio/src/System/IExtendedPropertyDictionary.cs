/*
 * Holds extended properties keyed by LIString, also looked up by string. Add takes either another
 * dictionary with an overwriteExisting flag or a single property.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    public interface IExtendedPropertyDictionary : IDictionary<LIString, IExtendedProperty>
    {
        IExtendedProperty this[global::System.String name] { get; }

        void Add(IExtendedPropertyDictionary value, [MarshalAs(UnmanagedType.U1)] global::System.Boolean overwriteExisting);

        void Add(IExtendedProperty value);

        void Remove(IExtendedProperty value);
    }
}
