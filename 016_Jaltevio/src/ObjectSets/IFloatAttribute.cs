/*
 * Float access on top of the inherited double overloads: GetValue returns a Boolean with the float
 * in an out parameter, and SetValue writes one float.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IFloatAttribute : IScalarAttribute
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean GetValue(Key key, out global::System.Single value);

        void SetValue(Key key, global::System.Single value);
    }
}
