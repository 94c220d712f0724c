/*
 * Owns an extended property dictionary and checks by LIString name, returning a Boolean, whether a
 * property exists; IAttribute inherits it.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IExtendedPropertiesContainer
    {
        IExtendedPropertyDictionary ExtendedProperties { get; }

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean ExtendedPropertyExists(LIString name);
    }
}
