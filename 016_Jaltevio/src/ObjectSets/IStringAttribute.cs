/*
 * String attribute: GetValue returns a Boolean and hands the string out, and SetValue writes a
 * string for one object Key.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IStringAttribute : IAttribute
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean GetValue(Key key, out global::System.String value);

        void SetValue(Key key, global::System.String value);
    }
}
