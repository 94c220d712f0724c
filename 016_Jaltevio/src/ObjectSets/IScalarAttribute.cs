/*
 * Numeric attribute that reads and writes values as double; IInt32Attribute and IFloatAttribute
 * derive from it and add overloads for their own types.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IScalarAttribute : IAttribute
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean GetValue(Key key, out global::System.Double value);

        void SetValue(Key key, global::System.Double value);
    }
}
